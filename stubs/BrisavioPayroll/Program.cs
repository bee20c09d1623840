// Start of the Brisavio payroll SOAP stand-in (see BrisavioPayrollServer.cs):
//   mono BrisavioPayroll.exe --port 5446 --pfx CERT.pfx [--password P] --data sample.json
// Without --pfx it answers plain http (the 028 clients insist on https).
using Stubs.HttpStandIn;

namespace Stubs.BrisavioPayroll
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            return HttpStandInServer.Run(args, 5446, (port, certificate) => new BrisavioPayrollServer(port, certificate));
        }
    }
}
