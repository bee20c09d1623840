using System;
using System.Collections.Generic;
using System.IO;
using Galbemex.Licensing.Client;

namespace Examples
{
    /// <summary>
    /// 013: checks module rights as the host does, against the licensing service at SERVICE_URL
    /// (the licence server stand-in, which always refuses), and prints the answers. The host keeps
    /// its licence itself (the loader/saver/remover delegates): with LICENSE_FILE it starts with
    /// that file's content and the check goes online; without it, it asks to activate first.
    /// </summary>
    internal static class LicensingClientExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: licensing SERVICE_URL APPLICATION INSTANCE MODULE ACTIVATION_KEY [LICENSE_FILE]");
                return 2;
            }
            var store = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            if (args.Length > 5)
            {
                store[args[2]] = File.ReadAllBytes(args[5]);
            }
            using (var client = new ClientLibrary(
                instance => store.TryGetValue(instance, out var content) ? content : null,
                (instance, content) => store[instance] = content,
                instance => store.Remove(instance),
                args[0], 30))
            {
                if (!client.LicenseExists(args[2]))
                {
                    LicenseResponse activation = client.ActivateLicense(args[1], args[2], "1.0", 1, args[4], 1);
                    Console.WriteLine("activated: " + activation.Result + " (" + activation.FailureReason + ")");
                }
                LicenseResponse response = client.CheckLicense(args[1], args[2], args[3], true);
                Console.WriteLine("licensed: " + response.Result);
                Console.WriteLine("result type: " + response.ResultType);
                Console.WriteLine("reason: " + response.FailureReason);
                Console.WriteLine("licence kept by the host: " + client.LicenseExists(args[2]));
                return response.Result ? 0 : 1;
            }
        }
    }
}
