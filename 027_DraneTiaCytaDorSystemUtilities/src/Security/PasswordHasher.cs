using System;
using System.Security.Cryptography;
using BCrypt.Net;

namespace DraneTia.CytaDor.SystemUtilities.Security
{
    /// <summary>
    /// Hash algorithm version stored alongside the hash.
    /// Allows migration from MD5 to BCrypt.
    /// </summary>
    public enum HashAlgorithmVersion
    {
        /// <summary>
        /// The layout described here is not the one ComputeMD5LegacyHex uses, which pads the
        /// uppercased ID and the password to 20 characters.
        /// </summary>
        MD5Legacy = 0,  // MD5("ABC"+UserID+"DEF"+Password+"GHI") as hex string
        BCrypt = 1      // BCrypt, work factor 12
    }

    public class PasswordHasher
    {
        private const int BcryptWorkFactor = 12;

        // Legacy hashes are computed over the Windows-1252 bytes of the input.
        private static readonly System.Text.Encoding Windows1252;

        /// <summary>
        /// Windows-1252 is not built in on .NET, so the code-page provider has to be registered
        /// before GetEncoding(1252).
        /// </summary>
        static PasswordHasher()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Windows1252 = System.Text.Encoding.GetEncoding(1252);
        }

        /// <summary>
        /// Hash a password using BCrypt with work factor 12.
        /// </summary>
        public string HashPassword(string password)
        {
            // The salt and the work factor are stored inside the 60-character result, so no
            // separate salt column is needed.
            return BCrypt.Net.BCrypt.HashPassword(password, workFactor: BcryptWorkFactor, enhancedEntropy: false);
        }

        /// <summary>
        /// Verify a password against a BCrypt hash.
        /// </summary>
        public bool VerifyBCrypt(string password, string hash)
        {
            // Anything other than a 60-character $2a$, $2b$ or $2y$ string is rejected before
            // BCrypt is called.
            if (string.IsNullOrEmpty(hash) || !ValidateBCryptFormat(hash))
            {
                return false;
            }

            try
            {
                // Any exception from the library counts as a failed match, never as an error
                // passed to the caller.
                return BCrypt.Net.BCrypt.Verify(password, hash, enhancedEntropy: false, hashType: BCrypt.Net.HashType.SHA384);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Verify a password against a legacy MD5 hex hash.
        /// The hashed input is "ABC" + UPPERCASE(UserID) right-padded to 20 + "DEF" + password
        /// right-padded to 20 + "GHI", encoded as Windows-1252. The hex digests are compared
        /// case-insensitively in constant time.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="password">The password the user typed (case preserved).</param>
        /// <param name="storedHashHex">Stored hash as hex (upper- or lowercase).</param>
        [Obsolete("MD5 verification is for migration only. Remove after all users are on BCrypt.")]
        public bool VerifyMD5Legacy(string userId, string password, string storedHashHex)
        {
            if (string.IsNullOrEmpty(storedHashHex))
            {
                return false;
            }

            var computedHex = ComputeMD5LegacyHex(userId, password);

            // Constant-time comparison; normalize case to handle uppercase vs lowercase storage
            var a = System.Text.Encoding.ASCII.GetBytes(computedHex.ToLower());
            // Both sides are lowercased so stored hex of either case matches; different lengths
            // are refused first because FixedTimeEquals needs equal lengths.
            var b = System.Text.Encoding.ASCII.GetBytes(storedHashHex.ToLower());

            if (a.Length != b.Length)
            {
                return false;
            }

            return FixedTimeEquals(a, b);
        }

        private string ComputeMD5LegacyHex(string userId, string password)
        {
            // The user ID is uppercased but the password keeps its case; null becomes empty.
            // PadRight adds nothing to values already 20 characters or longer.
            var input = "ABC" + (userId ?? "").ToUpper().PadRight(20) + "DEF" + (password ?? "").PadRight(20) + "GHI";
            using var md5 = MD5.Create();
            var hashBytes = md5.ComputeHash(Windows1252.GetBytes(input));
            // Lowercase hex without separators, 32 characters for the 16 digest bytes.
            return BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Returns true if the account needs to be upgraded from MD5 to BCrypt.
        /// </summary>
        public bool NeedsUpgrade(int hashVersion)
        {
            // Only version 0 needs an upgrade; unknown versions return false.
            return hashVersion == (int)HashAlgorithmVersion.MD5Legacy;
        }

        /// <summary>
        /// Validate stored hash has correct format for its version.
        /// </summary>
        public bool ValidateHashFormat(int hashVersion, string hash)
        {
            if (string.IsNullOrEmpty(hash)) return false;
            if (hashVersion == (int)HashAlgorithmVersion.MD5Legacy)
                return hash.Length == 32 && IsHexString(hash);
            if (hashVersion == (int)HashAlgorithmVersion.BCrypt)
                return ValidateBCryptFormat(hash);
            // Unknown versions are never valid.
            return false;
        }

        private static bool ValidateBCryptFormat(string hash)
        {
            return hash != null && hash.Length == 60 &&
                   (hash.StartsWith("$2a$") || hash.StartsWith("$2b$") || hash.StartsWith("$2y$"));
        }

        private static bool IsHexString(string value)
        {
            if (value == null)
            {
                return false;
            }

            foreach (var c in value)
            {
                if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F')))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool FixedTimeEquals(byte[] left, byte[] right)
        {
            return CryptographicOperations.FixedTimeEquals(left, right);
        }
    }
}
