// Stand-in for the Dorlevel SSO service (a sign-in and licence server): the part of its WCF
// contract that NetUpdate calls, under the same contract name and namespace as ISsoServiceImpl.
using Dorlevel.Framework.SsoService.SsoContracts.Request;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using System.ServiceModel;

namespace SsoStandIn
{
    [ServiceContract(Name = "ISsoServiceImpl")]
    public interface ISsoStandInService
    {
        [OperationContract]
        LoginToConsoleResponse LoginToConsole(LoginToConsoleRequest request);
        [OperationContract]
        GetLoginsResponse GetLogins();
        [OperationContract]
        BaseResponse RemoveLogin(RemoveLoginRequest request);
        [OperationContract]
        GetLicensesResponse GetLicences(string packages);
    }
}
