// Stand-in for the remote UBL invoice validation service: start with `UblValidatorStandIn.exe --port N`
// and point 027's UblValidator (setting "UblValidatorUrl") at http://127.0.0.1:N/validate.
using System;
using System.Threading;

namespace Stubs.UblValidator
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int index = Array.IndexOf(args, "--port");
            if (index < 0 || index + 1 >= args.Length || !int.TryParse(args[index + 1], out int port))
            {
                Console.Error.WriteLine("usage: UblValidatorStandIn.exe --port N");
                return 2;
            }
            using (var server = new UblValidatorServer(port))
            {
                Console.WriteLine("UBL validator stand-in listening on " + server.Url + " (Enter stops it)");
                // With no console input (started in the background) it runs until it is stopped.
                if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
