// Start of the Customer Portal REST API stand-in (see PortalServer.cs):
//   mono CustomerPortalApi.exe --port 5090 --token TOKEN [--serial SERIAL]
using System;
using System.Threading;

namespace Stubs.CustomerPortalApi
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5090;
            string token = null, serial = "0000-0000";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--token": token = args[i + 1]; break;
                    case "--serial": serial = args[i + 1]; break;
                }
            }
            if (string.IsNullOrEmpty(token))
            {
                Console.Error.WriteLine("usage: CustomerPortalApi.exe --port N --token TOKEN [--serial SERIAL]");
                return 2;
            }
            using (var server = new PortalServer(port, token, serial))
            {
                server.Start();
                Console.WriteLine("Customer Portal stand-in listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
