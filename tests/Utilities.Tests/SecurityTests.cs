using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DraneTia.CytaDor.SystemUtilities.Security;
using Xunit;

namespace Utilities.Tests
{
#pragma warning disable CS0618 // VerifyMD5Legacy is marked obsolete (migration only) but still a job.
    public class SecurityTests
    {
        private readonly PasswordHasher _hasher = new PasswordHasher();

        /// <summary>
        /// Lower-case hex of the MD5 of the code page 1252 bytes.
        /// </summary>
        private static string Md5Hex(string input) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.GetEncoding(1252).GetBytes(input)).Select(b => b.ToString("x2")));

        [Fact]
        public void BCryptHashVerifiesOnlyItsPassword()
        {
            string hash = _hasher.HashPassword("Geheim-123");
            // A bcrypt hash with cost 12.
            Assert.StartsWith("$2a$12$", hash);
            Assert.True(_hasher.VerifyBCrypt("Geheim-123", hash));
            Assert.False(_hasher.VerifyBCrypt("geheim-123", hash));
            // A damaged hash yields false rather than an exception.
            Assert.False(_hasher.VerifyBCrypt("Geheim-123", hash.Substring(1)));
            Assert.True(_hasher.ValidateHashFormat((int)HashAlgorithmVersion.BCrypt, hash));
            Assert.False(_hasher.NeedsUpgrade((int)HashAlgorithmVersion.BCrypt));
        }

        [Fact]
        public void LegacyMd5HashPadsUpperCasedUserAndPassword()
        {
            // The legacy layout is "ABC" + the user upper-cased and padded to 20 + "DEF" + the
            // password padded to 20 + "GHI", as upper-case hex. The user name matches regardless
            // of case; the password does not.
            string stored = Md5Hex("ABC" + "JANSEN".PadRight(20) + "DEF" + "Wacht".PadRight(20) + "GHI").ToUpperInvariant();
            Assert.True(_hasher.VerifyMD5Legacy("jansen", "Wacht", stored));
            Assert.False(_hasher.VerifyMD5Legacy("jansen", "wacht", stored));
            Assert.False(_hasher.VerifyMD5Legacy("jansen", "Wacht", stored.Substring(2)));
            Assert.True(_hasher.NeedsUpgrade((int)HashAlgorithmVersion.MD5Legacy));
            Assert.True(_hasher.ValidateHashFormat(0, stored));
            // Non-hex characters fail the format check, as does an unknown version number.
            Assert.False(_hasher.ValidateHashFormat(0, "zz" + stored.Substring(2)));
            Assert.False(_hasher.ValidateHashFormat(7, stored));
        }

        [Fact]
        public void HistoryRemembersTheNewestEntriesOnly()
        {
            var history = new PasswordHistoryManager();
            // History is newline-separated, newest first. A limit of 2 drops "een" on the third
            // add.
            string value = history.AddToHistory("een", null, 2, false);
            value = history.AddToHistory("twee", value, 2, false);
            value = history.AddToHistory("drie", value, 2, false);

            Assert.Equal(2, value.Split('\n').Length);
            Assert.True(history.PasswordExistsInHistory("drie", value, 2, false));
            Assert.True(history.PasswordExistsInHistory("twee", value, 2, false));
            // The limit given to the check also bounds how far back it looks.
            Assert.False(history.PasswordExistsInHistory("twee", value, 1, false));
            Assert.False(history.PasswordExistsInHistory("een", value, 2, false));
        }

        [Fact]
        public void LegacyHistoryIsConvertedAndChecked()
        {
            var marker = Encoding.ASCII.GetBytes("*!*");
            // Legacy history digests hold only "DEF" + the password padded to 20 + "GHI", without
            // the user part.
            byte[] Digest(string password) => MD5.Create().ComputeHash(Encoding.GetEncoding(1252).GetBytes("DEF" + password.PadRight(20) + "GHI"));
            // Each entry is "*!*" + 16-byte digest + "*!*".
            string legacy = Convert.ToBase64String(marker.Concat(Digest("oud1")).Concat(marker).Concat(marker).Concat(Digest("oud2")).Concat(marker).ToArray());

            var history = new PasswordHistoryManager();
            string converted = history.ConvertLegacyBase64ToNewFormat(legacy);
            Assert.Equal(new[] { "0:" + Md5Hex("DEF" + "oud1".PadRight(20) + "GHI"), "0:" + Md5Hex("DEF" + "oud2".PadRight(20) + "GHI") }, converted.Split('\n'));
            // The final true marks the history string as the legacy base64 form.
            Assert.True(history.PasswordExistsInHistory("oud2", legacy, 5, true));
            Assert.False(history.PasswordExistsInHistory("nieuw", legacy, 5, true));
            // Input that is not base64 gives an empty history, not an exception.
            Assert.Equal("", history.ConvertLegacyBase64ToNewFormat("not base64!"));

            // Adding to a legacy history converts it first and puts the new entry (version 1,
            // bcrypt cost 10) in front. It then trims to the limit, so "oud2" falls out.
            string added = history.AddToHistory("nieuw", legacy, 2, true);
            Assert.StartsWith("1:$2a$10$", added);
            Assert.True(history.PasswordExistsInHistory("oud1", added, 2, false));
            Assert.False(history.PasswordExistsInHistory("oud2", added, 2, false));
        }

        [Fact]
        public void JwtIsSignedWithTheKeyAndCarriesTheClaims()
        {
            // Modules are trimmed and empty items dropped, giving ["fin","hrm"]. Admin info that
            // parses as JSON is embedded as an object.
            string token = new JwtTokenGenerator().GenerateToken("sleutel", "SN-42", " fin, ,hrm ", "9.1", "{\"admin\":\"a\\\"b\"}");
            string[] parts = token.Split('.');
            Assert.Equal(3, parts.Length);

            string Url(byte[] bytes) => Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');
            // The signature is HMAC-SHA256 with the UTF-8 key over "header.payload", in base64url
            // without padding.
            string expected = Url(new HMACSHA256(Encoding.UTF8.GetBytes("sleutel")).ComputeHash(Encoding.UTF8.GetBytes(parts[0] + "." + parts[1])));
            Assert.Equal(expected, parts[2]);

            // Restores the stripped padding; for example, a 22-character part gets two '='.
            string Json(string part) => Encoding.UTF8.GetString(Convert.FromBase64String(part.Replace('-', '+').Replace('_', '/').PadRight(part.Length + (4 - part.Length % 4) % 4, '=')));
            Assert.Equal("{\"alg\":\"HS256\",\"typ\":\"JWT\"}", Json(parts[0]));
            string payload = Json(parts[1]);
            Assert.StartsWith("{\"client\":\"dranetia-desktop\",\"license\":\"SN-42\",\"av_version\":\"9.1\",\"modules\":[\"fin\",\"hrm\"],\"admin_info\":{\"admin\":\"a\\\"b\"},\"iat\":", payload);
            long iat = long.Parse(payload.Split(new[] { "\"iat\":" }, StringSplitOptions.None)[1].Split(',')[0]);
            // Tokens expire 300 seconds after issue.
            Assert.EndsWith(",\"exp\":" + (iat + 300) + "}", payload);

            // Null modules give an empty array, and admin info that is not JSON still yields a
            // token.
            Assert.Contains("\"modules\":[],\"iat\"", Json(new JwtTokenGenerator().GenerateToken("k", "S\"N", null, null, "not json").Split('.')[1]));
            // An empty key is refused.
            Assert.Throws<ArgumentException>(() => new JwtTokenGenerator().GenerateToken("", "SN", "", ""));
        }
    }
#pragma warning restore CS0618
}
