using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DraneTia.CytaDor.SystemUtilities.Security
{
    /// <summary>
    /// Manages password history for the password reuse policy.
    /// History is stored as newline-separated entries "{version}:{hash}"; legacy history
    /// (Base64 of 16-byte MD5 digests delimited by "*!*" markers) is converted on the fly.
    /// The current password must not reappear within the configured number of remembered entries.
    /// </summary>
    public class PasswordHistoryManager
    {
        /// <summary>
        /// Each history entry is hashed at work factor 10 instead of 12, because a history check
        /// may verify several entries.
        /// </summary>
        private const int HistoryBcryptWorkFactor = 10; // Lower than main login BCrypt (12) for performance
        private const char EntrySeparator = '\n';

        // Legacy history entries are MD5 digests over Windows-1252 bytes (see PasswordHasher).
        private static readonly System.Text.Encoding Windows1252;

        static PasswordHistoryManager()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Windows1252 = System.Text.Encoding.GetEncoding(1252);
        }

        /// <summary>
        /// Check whether the password exists in the history.
        /// </summary>
        /// <param name="password">New password to check (plaintext)</param>
        /// <param name="historyField">Stored history value</param>
        /// <param name="maxEntries">Max entries to check</param>
        /// <param name="isLegacyBase64">True if the stored value is the legacy Base64 layout with "*!*" markers</param>
        public bool PasswordExistsInHistory(string password, string historyField, int maxEntries, bool isLegacyBase64)
        {
            // Empty history, or a limit of zero or less, means nothing to match, so any password
            // is allowed.
            if (string.IsNullOrEmpty(historyField) || maxEntries <= 0)
            {
                return false;
            }

            // Normalize to new multi-entry format if legacy
            var newFormatHistory = isLegacyBase64
                ? ConvertLegacyBase64ToNewFormat(historyField)
                : historyField;
            // Only the newest maxEntries entries are checked, since new entries are put at the
            // front.
            return CheckNewFormat(password, newFormatHistory, maxEntries);
        }

        /// <summary>
        /// Add a password to the history, returning the updated history value.
        /// Rolling buffer: oldest entry evicted when maxEntries reached.
        /// The new entry is stored as a BCrypt hash with version prefix "1:".
        /// </summary>
        public string AddToHistory(string password, string currentHistory, int maxEntries, bool isLegacyBase64)
        {
            // Hash the new password (BCrypt with lower work factor for performance)
            var newHash = BCrypt.Net.BCrypt.HashPassword(password, workFactor: HistoryBcryptWorkFactor, enhancedEntropy: false);
            // The "1:" prefix marks a BCrypt entry, which CheckNewFormat tells apart from "0:" MD5
            // entries.
            var newEntry = "1:" + newHash;

            // Normalize existing history to new format if needed
            var normalizedHistory = currentHistory;
            if (!string.IsNullOrEmpty(currentHistory) && isLegacyBase64)
            {
                normalizedHistory = ConvertLegacyBase64ToNewFormat(currentHistory);
            }

            // Build new history: add new entry at front, then append existing entries
            var entries = new System.Collections.Generic.List<string> { newEntry };
            if (!string.IsNullOrEmpty(normalizedHistory))
            {
                // Blank lines are dropped so empty history or trailing separators do not make
                // empty entries.
                entries.AddRange(normalizedHistory.Split(new[] { EntrySeparator }, StringSplitOptions.RemoveEmptyEntries));
            }

            // Trim to max entries (rolling buffer)
            if (entries.Count > maxEntries)
            {
                // Keeps the newest entries, the new one first, so the oldest are dropped. With
                // maxEntries of zero or less, even the new entry is dropped.
                entries = entries.Take(maxEntries).ToList();
            }

            return string.Join(EntrySeparator.ToString(), entries);
        }

        /// <summary>
        /// Convert legacy Base64 history to the new format.
        /// Decodes Base64, reads the digests between "*!*" markers and creates MD5Legacy ("0:") entries.
        /// Does NOT require passwords - just decodes and reformats.
        /// </summary>
        public string ConvertLegacyBase64ToNewFormat(string legacyBase64)
        {
            // Returns "" for empty input; only FormatException from bad Base64 is caught, so other
            // exceptions reach the caller.
            if (string.IsNullOrEmpty(legacyBase64))
            {
                return "";
            }

            try
            {
                // Step 1: Decode from Base64
                var rawHistory = Convert.FromBase64String(legacyBase64);

                // Step 2: Convert to new format
                return ConvertLegacyRawToNewFormat(rawHistory);
            }
            catch (FormatException)
            {
                // If Base64 decoding fails, return empty history
                return "";
            }
        }

        // ---- Private helpers ----

        /// <summary>
        /// Convert the raw legacy history ("*!*{16-byte MD5}*!*" per entry) to the new text format
        /// "0:{hex}\n0:{hex}\n...".
        /// </summary>
        private string ConvertLegacyRawToNewFormat(byte[] rawHistory)
        {
            var convertedEntries = new System.Collections.Generic.List<string>();

            var entryMarker = Windows1252.GetBytes("*!*");
            var index = 0;
            // Each entry needs a marker, then exactly 16 bytes, then the next marker. Parsing
            // stops at the first break in that layout and keeps the entries read so far.
            while (index < rawHistory.Length)
            {
                var markerPos = FindBytes(rawHistory, entryMarker, index);
                if (markerPos < 0) break;

                var timestampStart = markerPos + entryMarker.Length;

                if (timestampStart + 16 > rawHistory.Length) break;

                var nextMarkerPos = FindBytes(rawHistory, entryMarker, timestampStart);

                // If the next marker is not exactly 16 bytes on, the entry is malformed and
                // parsing stops.
                if (nextMarkerPos < 0 || nextMarkerPos != timestampStart + 16) break;

                var hashHex = new byte[16];
                Array.Copy(rawHistory, timestampStart, hashHex, 0, 16);
                var hashHexString = BitConverter.ToString(hashHex).Replace("-", "").ToLower();
                convertedEntries.Add("0:" + hashHexString);

                // Each entry has its own opening and closing marker, so the scan goes on after
                // this entry's closing marker.
                index = nextMarkerPos + entryMarker.Length;
            }

            return string.Join(EntrySeparator.ToString(), convertedEntries);
        }

        private bool CheckNewFormat(string password, string history, int maxEntries)
        {
            var entries = history.Split(new[] { EntrySeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Take(maxEntries);

            var invalidFound = false;
            foreach (var entry in entries)
            {
                var colonIdx = entry.IndexOf(':');
                // Entries with no version prefix, or a colon first, are skipped.
                if (colonIdx <= 0) continue;

                var versionStr = entry.Substring(0, colonIdx);
                var hash = entry.Substring(colonIdx + 1);

                if (versionStr == "1")
                {
                    // BCrypt entry - verify password using BCrypt
                    if (ValidateBCryptFormat(hash))
                    {
                        try
                        {
                            if (BCrypt.Net.BCrypt.Verify(password, hash, enhancedEntropy: false, hashType: BCrypt.Net.HashType.SHA384))
                            {
                                // Checking does not stop at the first match, so each run does the
                                // same amount of work.
                                invalidFound = true;
                            }
                        }
                        catch
                        {
                            // A BCrypt failure on one entry skips only that entry.
                            continue;
                        }
                    }
                }
                else if (versionStr == "0" && hash.Length == 32 && IsHexString(hash))
                {
                    // MD5 entry - hash is MD5("DEF" + password.PadRight(20) + "GHI") as hex string
                    var computedHex = ComputeMD5ForHistoryHex(password);

                    var a = System.Text.Encoding.ASCII.GetBytes(computedHex);
                    // Only the stored side is lowercased; ComputeMD5ForHistoryHex already returns
                    // lowercase.
                    var b = System.Text.Encoding.ASCII.GetBytes(hash.ToLower());

                    if (a.Length == b.Length && FixedTimeEquals(a, b))
                    {
                        invalidFound = true;
                    }
                }
            }

            return invalidFound;
        }

        private string ComputeMD5ForHistoryHex(string password)
        {
            // History entries use "DEF"+password+"GHI" WITHOUT the "ABC"+UserID prefix.
            var input = "DEF" + (password ?? "").PadRight(20) + "GHI";
            using var md5 = MD5.Create();
            var hashBytes = md5.ComputeHash(Windows1252.GetBytes(input));
            return BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Find the first index of needle in haystack starting at startIndex.
        /// </summary>
        private static int FindBytes(byte[] haystack, byte[] needle, int startIndex)
        {
            // Naive byte scan.
            for (var i = startIndex; i <= haystack.Length - needle.Length; i++)
            {
                var found = true;
                for (var j = 0; j < needle.Length; j++)
                {
                    if (haystack[i + j] != needle[j])
                    {
                        found = false;
                        break;
                    }
                }
                if (found) return i;
            }
            // -1 when there is no match, including when the needle is longer than what is left of
            // the haystack.
            return -1;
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
