/*
 * Responses of the updater operations; each derives from BaseResponse and adds no members, so
 * callers read only ResultCode and ResultMessage.
 */
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.Response.Updater
{
    [DataContract]
    public class RefreshUpdatersApplicationsResponse : BaseResponse
    {
    }

    [DataContract]
    public class RefreshUpdaterApplicationResponse : BaseResponse
    {
    }

    [DataContract]
    public class UpdaterApplicationOperationResponse : BaseResponse
    {
    }
}
