// Start of the licence server stand-in (see LicensingServer.cs):
//   mono LicensingServerStandIn.exe --port 8090
// The client is pointed at it with serviceUrl http://127.0.0.1:8090/ODPWebservices/LicensingWSService
using System;
using System.Threading;

namespace Stubs.LicensingServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8090;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            }
            using (var server = new LicensingServer(port))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in (always refuses) listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
