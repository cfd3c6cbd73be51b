/*
 * Data contract carried by UpdateUpdaterApplicationRequest to the SSO service's updater
 * operations.
 */
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.DTO.Updater
{
    [DataContract]
    public class SsoUpdaterApplicationDTO
    {
    }
}
