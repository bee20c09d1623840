// Start of the DalsaLor invoicing API stand-in (see DalsaLorApiServer.cs):
//   mono DalsaLorApi.exe --port 5443 --pfx CERT.pfx [--password P] --data sample.json [--requests-per-second N [--rate-limit-as-error true]]
// Without --pfx it answers plain http (the 005/033 clients insist on https).
using Stubs.HttpStandIn;

namespace Stubs.DalsaLorApi
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            return HttpStandInServer.Run(args, 5443, (port, certificate) => new DalsaLorApiServer(port, certificate),
                (server, name, value) =>
                {
                    if (name == "--requests-per-second") ((DalsaLorApiServer)server).RequestsPerSecond = int.Parse(value);
                    if (name == "--rate-limit-as-error") ((DalsaLorApiServer)server).RateLimitAsError = bool.Parse(value);
                });
        }
    }
}
