// Start of the Infoline redirector licence-usage API stand-in (see InfolineRedirectorServer.cs):
//   mono InfolineRedirector.exe --port 5444 --pfx CERT.pfx [--password P] --data sample.json
// Without --pfx it answers plain http (the 022/008 client factories insist on https).
using Stubs.HttpStandIn;

namespace Stubs.InfolineRedirector
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            return HttpStandInServer.Run(args, 5444, (port, certificate) => new InfolineRedirectorServer(port, certificate));
        }
    }
}
