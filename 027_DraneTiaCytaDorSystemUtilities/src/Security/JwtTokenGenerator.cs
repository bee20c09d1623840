using System;
using System.Security.Cryptography;
using System.Text;

namespace DraneTia.CytaDor.SystemUtilities.Security
{
    /// <summary>
    /// Generates compact JWT tokens signed with HS256 that carry the licence serial,
    /// the application version and the requested modules.
    /// </summary>
    public class JwtTokenGenerator
    {
        /// <summary>
        /// Fixed header, encoded once; every token is signed with HS256.
        /// </summary>
        private static readonly string Header = Base64UrlEncode(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));

        /// <summary>
        /// Tokens expire 300 seconds after they are issued.
        /// </summary>
        private const int TokenLifetimeSeconds = 300; // 5 minutes

        /// <summary>
        /// Build and sign a JWT.
        /// </summary>
        /// <param name="signingKey">HMAC-SHA256 key.</param>
        /// <param name="serialNumber">Licence serial (embedded as the "license" claim).</param>
        /// <param name="modulesCsv">Comma-separated names of the modules to authorise. Empty entries are dropped; a null or empty list yields an empty array.</param>
        /// <param name="avVersion">Application version (embedded as the "av_version" claim).</param>
        /// <param name="adminInfoJson">Optional JSON object emitted as an "admin_info" claim.</param>
        /// <returns>The encoded token: {header}.{payload}.{signature}.</returns>
        public string GenerateToken(string signingKey, string serialNumber, string modulesCsv, string avVersion, string adminInfoJson = null)
        {
            if (string.IsNullOrEmpty(signingKey)) throw new ArgumentException("signingKey is required");
            if (string.IsNullOrEmpty(serialNumber)) throw new ArgumentException("serialNumber is required");

            // Unix time in whole seconds; the cast drops any fraction.
            var iat = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            var exp = iat + TokenLifetimeSeconds;

            var modulesJson = BuildModulesArray(modulesCsv);
            var adminInfoClaim = BuildAdminInfoClaim(adminInfoJson);
            // Payload JSON is built by hand; the braces are doubled because string.Format treats
            // single braces as placeholders. The admin_info claim, when present, comes with its
            // own leading comma.
            var payloadJson = string.Format(
                "{{\"client\":\"dranetia-desktop\",\"license\":\"{0}\",\"av_version\":\"{1}\",\"modules\":{2}{3},\"iat\":{4},\"exp\":{5}}}",
                EscapeJsonString(serialNumber),
                EscapeJsonString(avVersion ?? string.Empty),
                modulesJson,
                adminInfoClaim,
                iat,
                exp);

            var payload = Base64UrlEncode(Encoding.UTF8.GetBytes(payloadJson));
            // The signature covers "header.payload" exactly as encoded, so the segments must not
            // be changed after this point.
            var signingInput = Header + "." + payload;

            // The key is the UTF-8 bytes of the string, so the verifier must derive it the same
            // way.
            using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(signingKey));
            var signature = Base64UrlEncode(hmac.ComputeHash(Encoding.UTF8.GetBytes(signingInput)));

            return signingInput + "." + signature;
        }

        /// <summary>
        /// Build the comma-prefixed "admin_info" claim from a JSON object, or an empty string when not supplied.
        /// </summary>
        /// <param name="adminInfoJson">JSON object (starting with '{'), or null/empty.</param>
        /// <returns>",\"admin_info\":{...}" when valid, otherwise an empty string.</returns>
        private static string BuildAdminInfoClaim(string adminInfoJson)
        {
            if (string.IsNullOrWhiteSpace(adminInfoJson))
            {
                return string.Empty;
            }

            var trimmed = adminInfoJson.Trim();
            // Only input starting with '{' is accepted; past that check it is not parsed, so it
            // goes into the payload as given.
            if (trimmed.Length == 0 || trimmed[0] != '{')
            {
                return string.Empty;
            }

            // Comma first so it can follow the modules array directly.
            return ",\"admin_info\":" + trimmed;
        }

        /// <summary>
        /// Render the CSV of module names as a JSON array, dropping empty entries.
        /// </summary>
        /// <param name="modulesCsv">Comma-separated module names, or null/empty.</param>
        /// <returns>A JSON array string; "[]" when no names are supplied.</returns>
        private static string BuildModulesArray(string modulesCsv)
        {
            if (string.IsNullOrEmpty(modulesCsv))
            {
                return "[]";
            }

            // For example " a, ,b " gives ["a","b"]; parts are trimmed and blanks dropped.
            var parts = modulesCsv.Split(',');
            var sb = new StringBuilder("[");
            var first = true;
            foreach (var part in parts)
            {
                var trimmed = part.Trim();
                if (trimmed.Length == 0)
                {
                    continue;
                }
                // Commas go only between emitted names, so a dropped blank never leaves a stray
                // comma.
                if (!first)
                {
                    sb.Append(',');
                }
                sb.Append('"').Append(EscapeJsonString(trimmed)).Append('"');
                first = false;
            }
            sb.Append(']');
            return sb.ToString();
        }

        /// <summary>
        /// Encode bytes as Base64URL (unpadded, "-" and "_" alphabet).
        /// </summary>
        /// <param name="input">Raw bytes to encode.</param>
        /// <returns>The Base64URL-encoded string.</returns>
        private static string Base64UrlEncode(byte[] input)
        {
            var base64 = Convert.ToBase64String(input);
            // "+" and "/" are changed and "=" padding removed, as JWT segments require.
            return base64.Replace('+', '-').Replace('/', '_').TrimEnd('=');
        }

        /// <summary>
        /// Escape a string for embedding inside a JSON string literal.
        /// </summary>
        /// <param name="value">Raw string value.</param>
        /// <returns>The value with backslashes and double-quotes escaped.</returns>
        private static string EscapeJsonString(string value)
        {
            // The backslash is escaped first; in the other order the backslashes added for quotes
            // would be doubled.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
