/*
 * Request data contracts of the SSO service. A caller fills the properties and passes the object
 * to the matching ISsoServiceImpl method, and only [DataMember] properties cross the wire. On
 * deserialization a member missing from the message keeps its default, so a missing int arrives as
 * 0, a missing bool as false, and a missing string, array or int? as null.
 */
using Dorlevel.Framework.SsoService.SsoContracts.DTO;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using System.Runtime.Serialization;

namespace Dorlevel.Framework.SsoService.SsoContracts.Request
{
    /// <summary>
    /// UId, Pid and AppId match the LoginDTO fields of the same names, so a row from GetLogins
    /// supplies all three.
    /// </summary>
    [DataContract]
    public class RemoveLoginRequest
    {
        [DataMember]
        public string UId { get; set; }
        [DataMember]
        public int Pid { get; set; }
        [DataMember]
        public int AppId { get; set; }
    }

    [DataContract]
    public class RemoveUserLoginsRequest
    {
        [DataMember]
        public string Username { get; set; }
    }

    /// <summary>
    /// LoginType is an enum, which DataContractSerializer writes by member name, so a value the
    /// receiving side's LoginType lacks makes the message fail to deserialize.
    /// </summary>
    [DataContract]
    public class LoginToConsoleRequest
    {
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public LoginType LoginType { get; set; }
    }

    [DataContract]
    public class GetUserApplicationsRequest
    {
        [DataMember]
        public int UserId { get; set; }
    }

    [DataContract]
    public class SaveAppSettingsRequest
    {
        /// <summary>
        /// Wraps one SsoAppSettingsDTO; both SaveAppSettings and SaveServiceConfiguration take this
        /// request.
        /// </summary>
        [DataMember]
        public SsoAppSettingsDTO AppSettingsDTO { get; set; }
    }

    [DataContract]
    public class SaveUserRequest
    {
        [DataMember]
        public SsoUserDTO SsoUser { get; set; }
    }

    /// <summary>
    /// GetSsoUsersByIds reads its ids from SsoUserIds; a null array arrives as null and an empty
    /// one as an empty array.
    /// </summary>
    [DataContract]
    public class GetSsoUsersRequest
    {
        [DataMember]
        public int[] SsoUserIds { get; set; }
    }

    [DataContract]
    public class ChangeUserPasswordRequest
    {
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string NewPassword { get; set; }
    }

    [DataContract]
    public class ChangeUserStateRequest
    {
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public bool Enabled { get; set; }
    }

    [DataContract]
    public class DeleteSsoUserRequest
    {
        [DataMember]
        public int UserId { get; set; }
    }

    [DataContract]
    public class GetAppLocalUsersRequest
    {
        [DataMember]
        public int AppId { get; set; }
    }

    /// <summary>
    /// Holds a single KullanpDTO, whereas the add, change and map requests carry arrays of them.
    /// </summary>
    [DataContract]
    public class GetAppLocalUserRequest
    {
        [DataMember]
        public KullanpDTO KullanpDTO { get; set; }
    }

    [DataContract]
    public class GetAppAuthorizationInfoRequest
    {
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public int UserId { get; set; }
    }

    [DataContract]
    public class AddAppAuthorizationInfoRequest
    {
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public KullanpDTO[] KullanpDtos { get; set; }
    }

    /// <summary>
    /// Besides the KullanpDTO array it carries EmailAdress, GroupCode, CardId and the
    /// LimitedInternetUser and SirketAdmin flags; the two bools arrive as false when not set.
    /// </summary>
    [DataContract]
    public class ChanegeAppAuthorizationInfoRequest
    {
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public KullanpDTO[] KullanpDtos { get; set; }
        [DataMember]
        public string EmailAdress { get; set; }
        [DataMember]
        public string GroupCode { get; set; }
        [DataMember]
        public bool LimitedInternetUser { get; set; }
        [DataMember]
        public bool SirketAdmin { get; set; }
        [DataMember]
        public string CardId { get; set; }
    }

    [DataContract]
    public class SaveUserGroupRequest
    {
        [DataMember]
        public UserGroupDTO UserGroupDTO { get; set; }
        [DataMember]
        public DbOperation DbOperation { get; set; }
        [DataMember]
        public LicencedAppDTO LicencedAppDto { get; set; }
        [DataMember]
        public string Company { get; set; }
    }

    [DataContract]
    public class SaveUserRightsRequest
    {
        [DataMember]
        public ModulRightDTO[] ModulRightDTOs { get; set; }
        [DataMember]
        public ProgramRightDTO[] ProgramRightDTOs { get; set; }
    }

    /// <summary>
    /// Pairs the KullanpDTO array with one SsoUserId; CreateAndMapUserRequest carries the array
    /// without an id.
    /// </summary>
    [DataContract]
    public class MapUserRequest
    {
        [DataMember]
        public KullanpDTO[] KullanpDtos { get; set; }
        [DataMember]
        public int SsoUserId { get; set; }
    }

    [DataContract]
    public class CreateAndMapUserRequest
    {
        [DataMember]
        public KullanpDTO[] KullanpDtos { get; set; }
    }

    [DataContract]
    public class GetAppUserRequest
    {
        [DataMember]
        public int ApplicationId { get; set; }
        [DataMember]
        public int SsoUserId { get; set; }
    }

    /// <summary>
    /// BranchCode is an int here, while GetUserGroups, GetModulProgramRights and SaveUserRights
    /// take the branch code as a string.
    /// </summary>
    [DataContract]
    public class GetLogsRequest
    {
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public int BranchCode { get; set; }
    }

    /// <summary>
    /// NetInfoNss travels as a byte array, which DataContractSerializer writes as base64, next to
    /// the partner code and password.
    /// </summary>
    [DataContract]
    public class ConvertNetInfoNssRequest
    {
        [DataMember]
        public byte[] NetInfoNss { get; set; }
        [DataMember]
        public string PartnerCode { get; set; }
        [DataMember]
        public string PartnerPassword { get; set; }
    }

    [DataContract]
    public class GetNewLicenseRequest
    {
        [DataMember]
        public NewLicenseDTO NewLicenseDTO { get; set; }
    }

    [DataContract]
    public class GetCustomerLicensesRequest
    {
        [DataMember]
        public string CustomerCode { get; set; }
        [DataMember]
        public string PartnerCode { get; set; }
        [DataMember]
        public string PartnerPassword { get; set; }
    }

    /// <summary>
    /// InstallMasId is a long, so it can hold ids beyond the int range of the other id fields.
    /// </summary>
    [DataContract]
    public class GetExistingLicenceRequest
    {
        [DataMember]
        public long InstallMasId { get; set; }
        [DataMember]
        public string PartnerCode { get; set; }
        [DataMember]
        public string PartnerPassword { get; set; }
    }

    [DataContract]
    public class GetLogoLicenseRequest
    {
    }

    [DataContract]
    public class GetProductKeyInformationRequest
    {
    }

    /// <summary>
    /// This request targets an application by AppId, while UpdateConnectionStringRequest targets a
    /// package by PackageId; both carry the new connection string.
    /// </summary>
    [DataContract]
    public class ChangeAppConnectionStringRequest
    {
        [DataMember]
        public int AppId { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
    }

    [DataContract]
    public class UpdateConnectionStringRequest
    {
        [DataMember]
        public int PackageId { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
    }

    [DataContract]
    public class GetPackageInstallsRequest
    {
        [DataMember]
        public int PackageId { get; set; }
    }

    [DataContract]
    public class CheckVersionRequest
    {
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public int PackageId { get; set; }
    }

    [DataContract]
    public class UpgradeVersionRequest
    {
        [DataMember]
        public int PackageId { get; set; }
    }

    /// <summary>
    /// Nullable ids let the caller send null for either one; NullableExtensions.Assigned tells a
    /// set id from a null one, so 0 still counts as set.
    /// </summary>
    [DataContract]
    public class GetAppSettingsRequest
    {
        [DataMember]
        public int? AppId { get; set; }
        [DataMember]
        public int? SubAppId { get; set; }
    }
}
