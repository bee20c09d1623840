// Start of the DraneTia.Net / DraneTia Web gateway stand-in (see GatewayServer.cs):
//   mono DraneTiaGateway.exe --port 5080 [--page-size 50] [--applications applications.json]
using System;
using System.Threading;

namespace Stubs.DraneTiaGateway
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5080;
            string applications = null;
            int pageSize = 50;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--page-size": pageSize = int.Parse(args[i + 1]); break;
                    case "--applications": applications = args[i + 1]; break;
                }
            }
            using (var server = new GatewayServer(port) { PageSize = pageSize })
            {
                if (applications != null)
                {
                    server.LoadApplications(applications);
                }
                server.Start();
                Console.WriteLine("DraneTia gateway stand-in listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
