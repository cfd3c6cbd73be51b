// Stand-in for the Dorlevel SSO service: hosts SsoStandInService over net.tcp until killed.
// Usage: SsoService.exe [address] [data file]
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace SsoStandIn
{
    public static class Program
    {
        public const string DefaultAddress = "net.tcp://localhost:2023/DorlevelSsoService";

        public static ServiceHost Start(string address, string dataFile)
        {
            var host = new ServiceHost(new SsoStandInService(dataFile));
            host.AddServiceEndpoint(typeof(ISsoStandInService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml");
            Start(address, dataFile);
            Console.WriteLine("SSO stand-in listening on " + address + " (data: " + dataFile + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
