/*
 * Requests for the SSO service's updater operations: one names an application by UpdaterId and the
 * nullable AppId and SubAppId, the other carries one SsoUpdaterApplicationDTO for
 * UpdateUpdaterApplication.
 */
using Dorlevel.Framework.SsoService.SsoContracts.DTO.Updater;
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.Request.Updater
{
    [DataContract]
    public class UpdaterApplicationOperationRequest
    {
        [DataMember]
        public string UpdaterId { get; set; }
        [DataMember]
        public int? AppId { get; set; }
        [DataMember]
        public int? SubAppId { get; set; }
    }

    [DataContract]
    public class UpdateUpdaterApplicationRequest
    {
        [DataMember]
        public SsoUpdaterApplicationDTO UpdaterApplicationDTO { get; set; }
    }
}
