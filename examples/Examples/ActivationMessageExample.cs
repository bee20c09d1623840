using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DraneTia.Net.CommunicationService.Core;

namespace Examples
{
    /// <summary>025: builds an activation request, signs it with a PFX and verifies the signature.</summary>
    internal static class ActivationMessageExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: activation CERT.pfx PASSWORD [DESCRIPTION]");
                return 2;
            }
            var certificate = new X509Certificate2(args[0], args[1], X509KeyStorageFlags.Exportable);
            var request = new ActivateClientRequestMessage(Guid.NewGuid(), args.Length > 2 ? args[2] : Environment.MachineName);
            // The signature covers the Base64 text of the serialized request, not its raw bytes,
            // so validation must get the same string.
            string data = Convert.ToBase64String(request.Serialize());
            string signature = MessageSigner.CalculateSignature(data, certificate);
            Console.WriteLine("request: " + Encoding.UTF8.GetString(request.Serialize()));
            Console.WriteLine(MessageSigner.SignatureHeader + ": " + signature);
            try
            {
                // Checks against the signing certificate itself. A mismatch surfaces as
                // SecurityException, which maps to exit code 1.
                MessageSigner.ValidateSignature(data, signature, certificate);
                Console.WriteLine("signature verified");
                return 0;
            }
            catch (SecurityException e)
            {
                Console.WriteLine("signature refused: " + e.Message);
                return 1;
            }
        }
    }
}
