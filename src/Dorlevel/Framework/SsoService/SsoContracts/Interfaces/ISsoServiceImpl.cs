/*
 * Declares the operations of the SSO service as a WCF service contract. Each [OperationContract]
 * method is request-reply, so the caller waits until the response message or a fault arrives.
 * Nearly every result derives from BaseResponse, so a caller checks ResultCode and ResultMessage
 * the same way for each operation; CreateDbUserForApp returns a bare string instead. Operation and
 * parameter names go into the messages, so renaming either changes the wire contract for both
 * sides. WCF allows no two operations of the same name in one contract, so an overload needs a
 * distinct operation name.
 */
using Dorlevel.Framework.SsoService.SsoContracts.Request;
using Dorlevel.Framework.SsoService.SsoContracts.Request.Updater;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using Dorlevel.Framework.SsoService.SsoContracts.Response.Updater;
using System.ServiceModel;

namespace Dorlevel.Framework.SsoService.SsoContracts.Interfaces
{
    /// <summary>
    /// WCF contract of the Dorlevel SSO service. The operations that take authParams may raise a
    /// FaultException carrying a BaseResponse.
    /// </summary>
    [ServiceContract]
    public interface ISsoServiceImpl
    {
        /// <summary>
        /// LoginToConsoleRequest carries the user name, password and LoginType; the answer carries
        /// an SsoUserDTO inside LoginToConsoleResponse.
        /// </summary>
        [OperationContract]
        LoginToConsoleResponse LoginToConsole(LoginToConsoleRequest request);
        /// <summary>
        /// Returns the active logins as LoginDTO rows; RemoveLogin takes one of them by UId, Pid
        /// and AppId, while RemoveUserLogins takes only a user name.
        /// </summary>
        [OperationContract]
        GetLoginsResponse GetLogins();
        [OperationContract]
        BaseResponse RemoveLogin(RemoveLoginRequest request);
        [OperationContract]
        BaseResponse RemoveUserLogins(RemoveUserLoginsRequest request);
        [OperationContract]
        GetLicensesResponse GetLicences(string packages);
        [OperationContract]
        GetLicencedApplicationsResponse GetLicencedApplications();
        [OperationContract]
        GetAppUsersResponse GetUserApplications(GetUserApplicationsRequest request);
        [OperationContract]
        GetAppUsersResponse GetAppUsers();
        [OperationContract]
        GetServiceSettingsResponse GetServiceConfiguration();
        /// <summary>
        /// Takes the same SaveAppSettingsRequest as SaveAppSettings but answers with
        /// GetServiceSettingsResponse, which carries ServiceSettings.
        /// </summary>
        [OperationContract]
        GetServiceSettingsResponse SaveServiceConfiguration(SaveAppSettingsRequest request);
        /// <summary>
        /// With FaultContract(typeof(BaseResponse)) the service can throw
        /// FaultException&lt;BaseResponse&gt;, and the client catches it as that type with the
        /// BaseResponse in Detail; ChangeUserPassword, MapUser, CreateAndMapUser and GetLogs work
        /// the same way. authParams is object[], so each element must be a type
        /// DataContractSerializer already knows, such as a primitive or a string, or the message
        /// fails to serialize.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(BaseResponse))]
        SaveUserResponse SaveUser(SaveUserRequest request, object[] authParams);
        [OperationContract]
        GetSsoUsersResponse GetSsoUsers();
        /// <summary>
        /// Returns the same response type as GetSsoUsers; the ids to look up go in
        /// GetSsoUsersRequest.SsoUserIds.
        /// </summary>
        [OperationContract]
        GetSsoUsersResponse GetSsoUsersByIds(GetSsoUsersRequest request);
        [OperationContract]
        [FaultContract(typeof(BaseResponse))]
        ChangePasswordResponse ChangeUserPassword(ChangeUserPasswordRequest request, object[] authParams);
        [OperationContract]
        BaseResponse ChangeUserState(ChangeUserStateRequest request);
        [OperationContract]
        BaseResponse DeleteSsoUser(DeleteSsoUserRequest request);
        [OperationContract]
        GetAppLocalUsersResponse GetAppLocalUsers(GetAppLocalUsersRequest request);
        /// <summary>
        /// Takes and returns the same types as GetAppLocalUsers, so both answers arrive as
        /// AppAuthInfoDTO arrays.
        /// </summary>
        [OperationContract]
        GetAppLocalUsersResponse GetAppLocalUserGroups(GetAppLocalUsersRequest request);
        [OperationContract]
        GetAppLocalUserResponse GetAppLocalUser(GetAppLocalUserRequest request);
        [OperationContract]
        GetAppAuthorizationInfoResponse GetAppAuthorizationInfo(GetAppAuthorizationInfoRequest request);
        [OperationContract]
        BaseResponse AddAppAuthorizationInfo(AddAppAuthorizationInfoRequest request);
        [OperationContract]
        BaseResponse ChangeAppAuthorizationInfo(ChanegeAppAuthorizationInfoRequest request);
        /// <summary>
        /// Plain parameters are written into the wrapped message by name, so sirket and the other
        /// names here must match on the client and the service.
        /// </summary>
        [OperationContract]
        BaseResponse CopyUserRights(int appId, int sourceUserId, int targetUserId, string sourceBranch, string targetBranch, bool isUser, string sirket);
        [OperationContract]
        BaseResponse SaveUserGroup(SaveUserGroupRequest request);
        [OperationContract]
        GetUserGroupsResponse GetUserGroups(int appId, string sirket, string branchCode);
        [OperationContract]
        GetModulProgramRightsResponse GetModulProgramRights(int appId, string sirket, string branchCode, int dorlevelUserId);
        /// <summary>
        /// Mixes plain parameters with a request object; the rights to save travel in
        /// SaveUserRightsRequest as ModulRightDTO and ProgramRightDTO arrays.
        /// </summary>
        [OperationContract]
        BaseResponse SaveUserRights(int appId, string sirket, string branchCode, int dorlevelUserId, SaveUserRightsRequest request);
        [OperationContract]
        [FaultContract(typeof(BaseResponse))]
        MapUserResponse MapUser(MapUserRequest request, object[] authParams);
        [OperationContract]
        [FaultContract(typeof(BaseResponse))]
        CreateAndMapUserResponse CreateAndMapUser(CreateAndMapUserRequest request, object[] authParams);
        [OperationContract]
        GetAppUserResponse GetAppUser(GetAppUserRequest request);
        [OperationContract]
        [FaultContract(typeof(BaseResponse))]
        GetLogsResponse GetLogs(GetLogsRequest request, object[] authParams);
        [OperationContract]
        ConvertNetInfoNssResponse ConvertNetInfoNss(ConvertNetInfoNssRequest request);
        [OperationContract]
        BaseResponse GetNewLicense(GetNewLicenseRequest request);
        [OperationContract]
        GetCustomerLicensesResponse GetCustomerLicenses(GetCustomerLicensesRequest request);
        [OperationContract]
        BaseResponse GetExistingLicence(GetExistingLicenceRequest request);
        [OperationContract]
        GetLicencesContentResponse GetLicencesContent();
        [OperationContract]
        GetLogoLicenseResponse GetLogoLicense(GetLogoLicenseRequest request);
        [OperationContract]
        GetProductKeyInformationResponse GetProductKeyInformation(GetProductKeyInformationRequest request);
        [OperationContract]
        BaseResponse InitializeLicenseManager();
        [OperationContract]
        ListDatabasesResponse ListLicenseDatabases();
        [OperationContract]
        BaseResponse CopyLicenses(string sourceDb);
        [OperationContract]
        GetContractExpireDateResponse GetContractExpireDate();
        [OperationContract]
        GetContractExpireDateResponse UpdateContractExpireDate();
        /// <summary>
        /// Returns a plain string, so the caller gets no ResultCode from this operation.
        /// </summary>
        [OperationContract]
        string CreateDbUserForApp(int appId);
        [OperationContract]
        GetDorlevelRegistryResponse GetDorlevelRegistryList();
        [OperationContract]
        BaseResponse Ping();
        [OperationContract]
        BaseResponse UpdateTime();
        [OperationContract]
        BaseResponse TestConnectionString(string connectionString);
        [OperationContract]
        BaseResponse ChangeAppConnectionString(ChangeAppConnectionStringRequest request);
        [OperationContract]
        BaseResponse UpdateConnectionString(UpdateConnectionStringRequest request);
        [OperationContract]
        GetPackageInstallsResponse GetPackageInstalls(GetPackageInstallsRequest request);
        [OperationContract]
        BaseResponse RemoveInstallation(int packageId, string machineKey);
        [OperationContract]
        CheckVersionResponse CheckVersion(CheckVersionRequest request);
        [OperationContract]
        UpgradeVersionResponse UpgradeVersion(UpgradeVersionRequest request);
        [OperationContract]
        GetAppSettingsResponse GetAppSettings(GetAppSettingsRequest request);
        [OperationContract]
        SaveAppSettingsResponse SaveAppSettings(SaveAppSettingsRequest request);
        [OperationContract]
        GetAllAppSettingsResponse GetAllAppSettings();
        [OperationContract]
        RefreshUpdatersApplicationsResponse RefreshUpdatersApplications();
        /// <summary>
        /// RefreshUpdaterApplication, StopApplication, StartApplication and RestartApplication all
        /// take UpdaterApplicationOperationRequest, which picks an application by UpdaterId and the
        /// nullable AppId and SubAppId.
        /// </summary>
        [OperationContract]
        RefreshUpdaterApplicationResponse RefreshUpdaterApplication(UpdaterApplicationOperationRequest request);
        [OperationContract]
        UpdaterApplicationOperationResponse StopApplication(UpdaterApplicationOperationRequest request);
        [OperationContract]
        UpdaterApplicationOperationResponse StartApplication(UpdaterApplicationOperationRequest request);
        [OperationContract]
        UpdaterApplicationOperationResponse RestartApplication(UpdaterApplicationOperationRequest request);
        [OperationContract]
        UpdaterApplicationOperationResponse UpdateUpdaterApplication(UpdateUpdaterApplicationRequest request);
    }
}
