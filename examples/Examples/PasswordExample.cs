using System;
using DraneTia.CytaDor.SystemUtilities.Security;

namespace Examples
{
    /// <summary>027: hashes a password with BCrypt and verifies it, as the host does at login.</summary>
    internal static class PasswordExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: password PASSWORD [ATTEMPT]");
                return 2;
            }
            var hasher = new PasswordHasher();
            string hash = hasher.HashPassword(args[0]);
            // Without an ATTEMPT the password is checked against its own hash, so the expected
            // exit code is 0.
            string attempt = args.Length > 1 ? args[1] : args[0];
            bool verified = hasher.VerifyBCrypt(attempt, hash);
            Console.WriteLine("hash: " + hash);
            Console.WriteLine("valid format: " + hasher.ValidateHashFormat((int)HashAlgorithmVersion.BCrypt, hash));
            // The answer depends only on the version passed in, not on the hash just made.
            Console.WriteLine("needs upgrade: " + hasher.NeedsUpgrade((int)HashAlgorithmVersion.BCrypt));
            Console.WriteLine("'" + attempt + "' verified: " + verified);
            return verified ? 0 : 1;
        }
    }
}
