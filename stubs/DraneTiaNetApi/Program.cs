// Start of the DraneTia Net API v2 stand-in (see DraneTiaNetApiServer.cs):
//   mono DraneTiaNetApi.exe --port 5445 [--pfx CERT.pfx [--password P]] --data sample.json [--page-size N]
// Without --pfx it answers plain http, which the 026 client accepts.
using Stubs.HttpStandIn;

namespace Stubs.DraneTiaNetApi
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            return HttpStandInServer.Run(args, 5445, (port, certificate) => new DraneTiaNetApiServer(port, certificate),
                (server, name, value) =>
                {
                    if (name == "--page-size") ((DraneTiaNetApiServer)server).PageSize = int.Parse(value);
                });
        }
    }
}
