/*
 * Response data contracts of the SSO service. Each response type here derives from BaseResponse,
 * so every answer carries ResultCode and ResultMessage besides its own members, and a caller can
 * check the outcome the same way for all of them. DataContractSerializer writes the base members
 * before the derived ones, and each derived class adds only its own [DataMember] properties.
 */
using Dorlevel.Framework.SsoService.SsoContracts.DTO;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using Dorlevel.Framework.SsoService.SsoContracts.Settings;
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.Response
{
    /// <summary>
    /// Result of every service operation; the responses below derive from it.
    /// </summary>
    [DataContract]
    public class BaseResponse
    {
        /// <summary>
        /// ResultCode defaults to Success, the first ResultCodes value, so a response built with
        /// new BaseResponse() or received without this member reads as Success until it is set to
        /// Error.
        /// </summary>
        [DataMember]
        public ResultCodes ResultCode { get; set; }
        [DataMember]
        public string ResultMessage { get; set; }
    }

    [DataContract]
    public class LoginToConsoleResponse : BaseResponse
    {
        [DataMember]
        public SsoUserDTO SsoUserDTO { get; set; }
    }

    [DataContract]
    public class GetLoginsResponse : BaseResponse
    {
        /// <summary>
        /// Logins holds LoginDTO rows whose UId, Pid and AppId fit RemoveLoginRequest.
        /// </summary>
        [DataMember]
        public LoginDTO[] Logins { get; set; }
    }

    [DataContract]
    public class GetLicensesResponse : BaseResponse
    {
        /// <summary>
        /// GetLicences answers with LicenseSummaryDTO rows, each holding one product name.
        /// </summary>
        [DataMember]
        public LicenseSummaryDTO[] LicenseSummaries { get; set; }
    }

    [DataContract]
    public class GetLicencedApplicationsResponse : BaseResponse
    {
        [DataMember]
        public LicencedAppDTO[] LicencedApps { get; set; }
    }

    [DataContract]
    public class GetAppUsersResponse : BaseResponse
    {
        [DataMember]
        public SsoAppUserDTO[] AppUsers { get; set; }
    }

    /// <summary>
    /// GetServiceConfiguration and SaveServiceConfiguration both return this type with its
    /// ServiceSettings.
    /// </summary>
    [DataContract]
    public class GetServiceSettingsResponse : BaseResponse
    {
        [DataMember]
        public ServiceSettings ServiceSettings { get; set; }
    }

    [DataContract]
    public class GetSsoUsersResponse : BaseResponse
    {
        [DataMember]
        public SsoUserDTO[] SsoUsers { get; set; }
    }

    [DataContract]
    public class GetAppLocalUsersResponse : BaseResponse
    {
        /// <summary>
        /// GetAppLocalUsers and GetAppLocalUserGroups both return this type, so this AppAuthInfoDTO
        /// array serves for users and for user groups.
        /// </summary>
        [DataMember]
        public AppAuthInfoDTO[] AppAuthInfoDTOs { get; set; }
    }

    [DataContract]
    public class GetAppLocalUserResponse : BaseResponse
    {
        /// <summary>
        /// GetAppLocalUser answers with an array of KullanpDTO although its request holds a single
        /// one.
        /// </summary>
        [DataMember]
        public KullanpDTO[] KullanpDtos { get; set; }
    }

    [DataContract]
    public class GetUserGroupsResponse : BaseResponse
    {
        [DataMember]
        public UserGroupDTO[] UserGroups { get; set; }
    }

    [DataContract]
    public class GetPackageInstallsResponse : BaseResponse
    {
        [DataMember]
        public PackageInstallDTO[] Installs { get; set; }
    }

    [DataContract]
    public class CheckVersionResponse : BaseResponse
    {
        /// <summary>
        /// CheckVersion returns the version as a plain string rather than as System.Version.
        /// </summary>
        [DataMember]
        public string Version { get; set; }
    }

    /// <summary>
    /// SaveUserResponse and the classes after it declare no members of their own, so their messages
    /// carry only ResultCode and ResultMessage.
    /// </summary>
    [DataContract]
    public class SaveUserResponse : BaseResponse
    {
    }

    [DataContract]
    public class ChangePasswordResponse : BaseResponse
    {
    }

    [DataContract]
    public class MapUserResponse : BaseResponse
    {
    }

    [DataContract]
    public class CreateAndMapUserResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetAppAuthorizationInfoResponse : BaseResponse
    {
    }

    [DataContract]
    public class ConvertNetInfoNssResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetCustomerLicensesResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetModulProgramRightsResponse : BaseResponse
    {
    }

    [DataContract]
    public class ListDatabasesResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetDorlevelRegistryResponse : BaseResponse
    {
    }

    [DataContract]
    public class UpgradeVersionResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetLogsResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetContractExpireDateResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetAppSettingsResponse : BaseResponse
    {
    }

    [DataContract]
    public class SaveAppSettingsResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetAllAppSettingsResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetLicencesContentResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetAppUserResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetLogoLicenseResponse : BaseResponse
    {
    }

    [DataContract]
    public class GetProductKeyInformationResponse : BaseResponse
    {
    }
}
