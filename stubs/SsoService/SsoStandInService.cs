// Stand-in for the Dorlevel SSO service (a sign-in and licence server): users and active logins
// come from a data file (users.xml); as a licence server it always refuses.
using Dorlevel.Framework.SsoService.SsoContracts.DTO;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using Dorlevel.Framework.SsoService.SsoContracts.Request;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace SsoStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SsoStandInService : ISsoStandInService
    {
        private readonly List<SsoUserDTO> users;
        private readonly List<LoginDTO> logins;

        public SsoStandInService(string dataFile)
        {
            XElement data = XDocument.Load(dataFile).Root;
            users = data.Elements("User").Select(u => new SsoUserDTO
            {
                Id = (int)u.Attribute("Id"),
                Username = (string)u.Attribute("Username"),
                Password = (string)u.Attribute("Password")
            }).ToList();
            logins = data.Elements("Login").Select(l => new LoginDTO
            {
                UId = (string)l.Attribute("UId"),
                Pid = (int)l.Attribute("Pid"),
                AppId = (int)l.Attribute("AppId"),
                Username = (string)l.Attribute("Username"),
                AppName = (string)l.Attribute("AppName"),
                ComputerName = (string)l.Attribute("ComputerName")
            }).ToList();
        }

        public LoginToConsoleResponse LoginToConsole(LoginToConsoleRequest request)
        {
            SsoUserDTO user = users.FirstOrDefault(u => u.Username == request.Username && u.Password == request.Password);
            if (user == null)
                return new LoginToConsoleResponse { ResultCode = ResultCodes.Error, ResultMessage = "Kullanıcı adı veya şifre hatalı." };
            return new LoginToConsoleResponse { ResultCode = ResultCodes.Success, SsoUserDTO = user };
        }

        public GetLoginsResponse GetLogins()
        {
            return new GetLoginsResponse { ResultCode = ResultCodes.Success, Logins = logins.ToArray() };
        }

        public BaseResponse RemoveLogin(RemoveLoginRequest request)
        {
            logins.RemoveAll(l => l.UId == request.UId && l.Pid == request.Pid && l.AppId == request.AppId);
            return new BaseResponse { ResultCode = ResultCodes.Success };
        }

        public GetLicensesResponse GetLicences(string packages)
        {
            return new GetLicensesResponse { ResultCode = ResultCodes.Error, ResultMessage = "Lisans sunucusu yok: lisans bilgisi verilmez." };
        }
    }
}
