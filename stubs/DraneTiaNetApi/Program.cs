// Start of the DraneTia Net API v2 stand-in (see DraneTiaNetApiServer.cs):
//   mono DraneTiaNetApi.exe --port 5445 [--pfx CERT.pfx [--password P]] --data sample.json [--page-size N]
// Without --pfx it answers plain http, which the 026 client accepts.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Stubs.HttpStandIn;

namespace Stubs.DraneTiaNetApi
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5445;
            HttpStandInServer.ParseArguments(args, ref port, out X509Certificate2 certificate);
            using (var server = new DraneTiaNetApiServer(port, certificate))
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (args[i] == "--data") server.Load(args[i + 1]);
                    if (args[i] == "--page-size") server.PageSize = int.Parse(args[i + 1]);
                }
                server.Start();
                Console.WriteLine("DraneTia Net API stand-in listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
