// Start of the DalsaLor invoicing API stand-in (see DalsaLorApiServer.cs):
//   mono DalsaLorApi.exe --port 5443 --pfx CERT.pfx [--password P] --data sample.json [--requests-per-second N]
// Without --pfx it answers plain http (the 005/033 clients insist on https).
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Stubs.HttpStandIn;

namespace Stubs.DalsaLorApi
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5443;
            HttpStandInServer.ParseArguments(args, ref port, out X509Certificate2 certificate);
            using (var server = new DalsaLorApiServer(port, certificate))
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (args[i] == "--data") server.Load(args[i + 1]);
                    if (args[i] == "--requests-per-second") server.RequestsPerSecond = int.Parse(args[i + 1]);
                }
                server.Start();
                Console.WriteLine("DalsaLor API stand-in listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
