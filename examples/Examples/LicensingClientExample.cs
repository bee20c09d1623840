using System;
using System.IO;
using Galbemex.Licensing.Client;

namespace Examples
{
    /// <summary>
    /// 013: activates with the key given and then checks module rights, as the host does, against
    /// the licensing service at SERVICE_URL (the licence server stand-in, which always refuses),
    /// and prints both answers. A licence file already in LICENSE_DIR is checked online.
    /// </summary>
    internal static class LicensingClientExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("usage: licensing SERVICE_URL LICENSE_DIR APPLICATION INSTANCE MODULE ACTIVATION_KEY");
                return 2;
            }
            Directory.CreateDirectory(args[1]);
            using (var client = new ClientLibrary(args[1], args[0], 30))
            {
                if (!client.LicenseExists(args[3]))
                {
                    LicenseResponse activation = client.ActivateLicense(args[2], args[3], "1.0", 1, args[5], 1);
                    Console.WriteLine("activated: " + activation.Result + " (" + activation.FailureReason + ")");
                }
                LicenseResponse response = client.CheckLicense(args[2], args[3], args[4], true);
                Console.WriteLine("licensed: " + response.Result);
                Console.WriteLine("result type: " + response.ResultType);
                Console.WriteLine("reason: " + response.FailureReason);
                Console.WriteLine("licence file left: " + client.LicenseExists(args[3]));
                return response.Result ? 0 : 1;
            }
        }
    }
}
