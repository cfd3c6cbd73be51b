/*
 * Data contracts that the SSO service's requests and responses carry as nested members: logins,
 * SSO users, license summaries, application settings and the other records. DataContractSerializer
 * writes only the properties marked [DataMember], and the client and the service must share these
 * types, so renaming, retyping or dropping a member changes what both sides read.
 */
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.DTO
{
    /// <summary>
    /// One active login held by the SSO service.
    /// </summary>
    [DataContract]
    public class LoginDTO
    {
        /// <summary>
        /// UId, Pid and AppId appear together again in RemoveLoginRequest, so one LoginDTO row
        /// holds everything needed to name that login for RemoveLogin.
        /// </summary>
        [DataMember]
        public string UId { get; set; }
        [DataMember]
        public int Pid { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public string AppName { get; set; }
        [DataMember]
        public string ComputerName { get; set; }
    }

    [DataContract]
    public class SsoUserDTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
    }

    [DataContract]
    public class LicenseSummaryDTO
    {
        [DataMember]
        public string ProductName { get; set; }
    }

    [DataContract]
    public class SsoAppSettingsDTO
    {
        /// <summary>
        /// AppId and SubAppId are nullable, so an unset id travels as null rather than 0;
        /// GetAppSettingsRequest and UpdaterApplicationOperationRequest use the same pair.
        /// </summary>
        [DataMember]
        public int? AppId { get; set; }
        [DataMember]
        public int? SubAppId { get; set; }
        [DataMember]
        public string Settings { get; set; }
    }

    [DataContract]
    public class LicencedAppDTO
    {
    }

    [DataContract]
    public class SsoAppUserDTO
    {
    }

    [DataContract]
    public class KullanpDTO
    {
    }

    [DataContract]
    public class AppAuthInfoDTO
    {
    }

    [DataContract]
    public class UserGroupDTO
    {
    }

    [DataContract]
    public class NewLicenseDTO
    {
    }

    [DataContract]
    public class ModulRightDTO
    {
    }

    [DataContract]
    public class ProgramRightDTO
    {
    }

    [DataContract]
    public class PackageInstallDTO
    {
    }
}
