/*
 * Runs a Windows Forms admin console for an SSO service. Main requires administrator rights, reads
 * the service path from the local machine registry, decides whether that service runs on this
 * machine, connects, reads two license names, then shows a login dialog and the main form before
 * disconnecting. All helpers share the one static Client through GetClient, which connects lazily
 * and, for a local service, tries once to start the Windows service before giving up. The other
 * helpers list or remove logins through that client, or start, stop and probe the local service by
 * its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorlevel.Services.SsoAdminConsole.Config;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using Dorlevel.Framework.SsoService.SsoContracts.DTO;
using System.ServiceProcess;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetUpdate
{
    static class Program
    {
        // SSO Client
        private static SsoClient Client;

        // Lisans Bilgileri
        public static string licTemelset = "ENTERPRISE";
        /// <summary>
        /// These defaults stay in place unless the license query succeeds, in which case Main
        /// overwrites both with upper-cased product names.
        /// </summary>
        public static string licPersonel = "ENTERPRISE";

        /// <summary>
        /// Stored without the leading "//", which GetClient adds. Main replaces it with the
        /// registry value "Sso" when that value exists.
        /// </summary>
        public static string SsoServicePath = "localhost:2023/DorlevelSsoService";
        /// <summary>
        /// True only when the host names this machine and the service is installed. GetClient tries
        /// to start the service only when this is true.
        /// </summary>
        public static bool IsLocalSSO = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Yönetici değilse sadece uyarı gösterilir.
            if (!IsAdministrator())
            {
                // Nothing else runs in this case, so Main returns and the application ends.
                MessageBox.Show("Lütfen yönetici olarak çalıştırınız.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // SSO Service path lokaldaki Dorlevel kaydından okunur
                try
                {
                    // The key is opened read-only. If it is missing, OpenSubKey returns null and
                    // the next line throws into the catch, so the path keeps its default and
                    // IsLocalSSO stays false.
                    Microsoft.Win32.RegistryKey regInstall = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Dorlevel\9.0", false);
                    object temp = regInstall.GetValue("Sso");
                    regInstall.Close();
                    // A value that is not a string makes the cast throw, which also lands in the
                    // catch.
                    if (temp != null)
                        SsoServicePath = (string)temp;
                    // The host is the text before the first colon, upper-cased. For example,
                    // "localhost:2023/DorlevelSsoService" gives "LOCALHOST".
                    string SsoHost = SsoServicePath.Split(':')[0].ToUpperInvariant();

                    // SSO lokalde ise SSO'nun servis olarak çalışması gerekir
                    if (SsoHost == "localhost".ToUpperInvariant() || SsoHost == Environment.MachineName.ToUpperInvariant() || SsoHost == GetLocalIPAddress())
                        IsLocalSSO = IsLocalServiceExist();
                    else IsLocalSSO = false;
                }
                catch
                {
                    // Startup then goes on with whatever path and IsLocalSSO had been set before
                    // the failure.
                    MessageBox.Show("Dorlevel registry bilgileri okunamadı.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // SsoClient'a bağlanılamazsa application kapatılır
                GetClient(false);

                // Lisans bilgilerini okur
                GetLicensesResponse rsl = Client.GetLicenses("0,2");
                // On success, the first summary goes to licTemelset and the second to licPersonel,
                // so at least two entries are expected.
                if (rsl.ResultCode == ResultCodes.Success)
                {
                    licTemelset = rsl.LicenseSummaries[0].ProductName.ToUpperInvariant();
                    licPersonel = rsl.LicenseSummaries[1].ProductName.ToUpperInvariant();
                }

                // Login formu gösterilir
                LoginForm loginForm = new LoginForm();

                // Login olunursa ana formu gösterilir
                if (loginForm.ShowDialog() == DialogResult.OK)
                {
                    // Run blocks until MainForm closes, so the cleanup below runs only after that.
                    Application.Run(new MainForm());
                }
                else
                    Application.Exit();

                // SsoClient connection kapatılır
                if (Client != null)
                {
                    // Disconnects only if the client is still connected, but disposes it in either
                    // case.
                    if (Client.CheckIfConnected())
                        Client.Disconnect();
                    Client.Dispose();
                }
            }
        }

        /// <summary>
        /// SsoClient instance döndürür
        /// </summary>
        public static SsoClient GetClient(bool CheckForRemoteSSO = false)
        {
            if (Client == null) Client = new SsoClient();
            // An existing connected client is returned as is. A connection is attempted only when
            // it is not connected.
            if (!Client.CheckIfConnected())
            {
                try
                {
                    // The path is prefixed with "//", e.g. "//localhost:2023/DorlevelSsoService".
                    Client.Connect("//" + SsoServicePath);
                    return Client;
                }
                catch
                {
                    // The second attempt is made only for a local service that StartLocalService
                    // brought to Running. Any exception from it is swallowed here.
                    try
                    {
                        if (IsLocalSSO && StartLocalService())
                        {
                            Client.Connect("//" + SsoServicePath);
                            return Client;
                        }
                    }
                    catch
                    {

                    }

                    // Uzak client her zaman fail dönerse hata verilmesin
                    if (!CheckForRemoteSSO)
                    {
                        // With CheckForRemoteSSO false, the process exits after the message, so
                        // callers of GetClient() never get null back. With true, null is returned
                        // without a message.
                        MessageBox.Show("SSO bağlantı hatası, lütfen SSO'yu açıp tekrar deneyiniz.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                    }

                    return null;
                }
            }

            return Client;
        }

        /// <summary>
        /// Aktif kullanıcı sayısını döndürür
        /// </summary>
        public static int GetOnlineCount()
        {
            // This counts login entries, not distinct users.
            return GetClient().GetLogins().Count();
        }

        /// <summary>
        /// Belirtilen kullanıcıyı login ekranını kapatır
        /// </summary>
        public static bool LogoffOnlineUser(MainForm.SsoUser login)
        {
            // This local variable hides the static field of the same name.
            SsoClient Client = GetClient();
            try
            {
                Client.RemoveLogin(login.UId, login.Pid, login.AppId);
                LoginDTO[] logins = Client.GetLogins();
                // Success is judged by re-reading the logins: the result is true only when no
                // entry with the same UId, Pid and AppId remains. Any exception, including one
                // from GetLogins, gives false.
                return !logins.Any(a => a.UId == login.UId && a.Pid == login.Pid && a.AppId == login.AppId);
            }
            catch
            {
                // SSO servisi ile bağlantı kesilmiş olabilir
                return false;
            }
        }

        /// <summary>
        /// Bütün online kullanıcıları listeler
        /// </summary>
        public static List<MainForm.SsoUser> GetOnlineUsers()
        {
            // Six fields are copied from each LoginDTO, keeping the order in which GetLogins
            // returned them.
            List<MainForm.SsoUser> tempList = new List<MainForm.SsoUser>();
            LoginDTO[] logins = GetClient().GetLogins();
            foreach (var login in logins)
            {
                MainForm.SsoUser user = new MainForm.SsoUser();
                user.UId = login.UId;
                user.Pid = login.Pid;
                user.UserName = login.Username;
                user.AppId = login.AppId;
                user.AppName = login.AppName;
                user.ComputerName = login.ComputerName;
                tempList.Add(user);
            }

            return tempList;
        }

        /// <summary>
        /// Bütün online kullanıcıları listeleyip, her bir kullanıcının login ekranını kapatır
        /// </summary>
        public static void LogoffOnlineUsers()
        {
            // Removes the logins one at a time with no re-check afterwards. An exception from
            // RemoveLogin stops the loop and propagates to the caller.
            SsoClient Client = GetClient();
            LoginDTO[] logins = Client.GetLogins();
            if (logins.Count() > 0)
            {
                foreach (var login in logins)
                {
                    Client.RemoveLogin(login.UId, login.Pid, login.AppId);
                }
            }
        }

        public static string GetLocalIPAddress()
        {
            // This fallback is returned when no network is available or the lookup throws.
            string localIP = "127.0.0.1";
            try
            {
                if(NetworkInterface.GetIsNetworkAvailable())
                {
                    IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                    foreach (IPAddress ip in host.AddressList)
                    {
                        // Only IPv4 addresses count, and each one overwrites the last, so the last
                        // IPv4 address in AddressList is the single one Main compares against.
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                            localIP = ip.ToString();
                    }
                }
            }
            catch
            {

            }

            return localIP;
        }

        public static bool StartLocalService()
        {
            int i = 0;
            using (ServiceController Controller = new ServiceController("Dorlevel Sso Service"))
            {
                // A service that is already Running returns true without calling Start.
                if (Controller.Status != ServiceControllerStatus.Running)
                {
                    Controller.Start();
                    while(Controller.Status != ServiceControllerStatus.Running)
                    {
                        // Polls once a second. Refresh is needed because Status is cached. After
                        // 60 polls, about a minute, it gives up and returns false. For example, if
                        // the service reports Running on the third poll, the result is true.
                        Thread.Sleep(1000);
                        Controller.Refresh();
                        if (++i >= 60)
                            return false;
                    }
                }
            }

            return true;
        }

        public static bool StopLocalService()
        {
            int i = 0;
            using (ServiceController Controller = new ServiceController("Dorlevel Sso Service"))
            {
                if (Controller.Status != ServiceControllerStatus.Stopped)
                {
                    // Mirrors StartLocalService: it polls once a second for Stopped and returns
                    // false after 60 tries.
                    Controller.Stop();
                    while(Controller.Status != ServiceControllerStatus.Stopped)
                    {
                        Thread.Sleep(1000);
                        Controller.Refresh();
                        if (++i >= 60)
                            return false;
                    }
                }
            }

            return true;
        }

        public static bool IsLocalServiceRunning()
        {
            try
            {
                // Any exception, such as the service not being installed, gives false.
                using (ServiceController Controller = new ServiceController("Dorlevel Sso Service"))
                    return Controller.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsRemoteServiceRunning()
        {
            // Passing true suppresses the message and the exit, so a failed connection gives
            // false. An already connected client gives true without any new attempt.
            return GetClient(true) != null;
        }

        public static bool IsLocalServiceExist()
        {
            try
            {
                // All controllers are disposed after the search, and only the null test on the
                // match is used after that.
                ServiceController[] services = ServiceController.GetServices();
                ServiceController service = services.FirstOrDefault(s => s.ServiceName == "Dorlevel Sso Service");
                foreach (ServiceController item in services)
                    item.Dispose();
                return service != null;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsAdministrator()
        {
            // Checks the Administrators role on the current process identity. Under UAC, a process
            // that is not elevated gets false.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
