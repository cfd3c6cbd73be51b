/*
 * Data contract of the service settings carried by GetServiceSettingsResponse.
 */
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.Settings
{
    [DataContract]
    public class ServiceSettings
    {
    }
}
