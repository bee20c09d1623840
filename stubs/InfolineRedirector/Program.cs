// Start of the Infoline redirector licence-usage API stand-in (see InfolineRedirectorServer.cs):
//   mono InfolineRedirector.exe --port 5444 --pfx CERT.pfx [--password P] --data sample.json
// Without --pfx it answers plain http (the 022/008 client factories insist on https).
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Stubs.HttpStandIn;

namespace Stubs.InfolineRedirector
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5444;
            HttpStandInServer.ParseArguments(args, ref port, out X509Certificate2 certificate);
            using (var server = new InfolineRedirectorServer(port, certificate))
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (args[i] == "--data") server.Load(args[i + 1]);
                }
                server.Start();
                Console.WriteLine("Infoline redirector stand-in listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
