using System;
using System.Globalization;
using System.Linq;
using System.Text;


namespace DraneTia.EBanking.Core
{
    /// <summary>
    /// Converts between a 10-character license key (2-letter prefix, 7 characters, 1 letter) and a
    /// 9-digit registration code.
    /// </summary>
    public static class RegistrationCode
    {
        /// <summary>
        /// These are the character codes of 'A', '0' and '9'.
        /// </summary>
        const int _capitalA = 65;
        const int _zero = 48;
        const int _nine = 57;


        /// <summary>
        /// Converts the specified serialnumber into a registration code.
        /// </summary>
        /// <param name="licenseKey">The DraneTia Licensekey to convert.</param>
        /// <exception cref="ArgumentException">Regcode invalid!</exception>
        public static string FromLicenseKey(string licenseKey)
        {
            // The key must be at least 10 characters long. Shorter keys throw
            // ArgumentOutOfRangeException from Substring.
            if (string.IsNullOrEmpty(licenseKey)) throw new ArgumentNullException("licenseKey");

            // The tenth character is upper-cased and mapped to 0–25. For example 'C' gives 2.
            int index = Convert.ToChar(
                licenseKey.ToUpper(CultureInfo.InvariantCulture).Substring(9, 1),
                CultureInfo.InvariantCulture) - _capitalA;

            if (index < 0 || index > 25)
                throw new ArgumentException(
                    "Serialnumber not correct format, should end in character", licenseKey);

            // Unlike the tenth character, the prefix is compared case-sensitively.
            if (licenseKey.Substring(0, 2) != "AV")
            {
                if (licenseKey.Substring(0, 2) == "RM")
                {
                    // The "RM" prefix shifts the index to 30–55, so both prefixes fit into two
                    // digits without overlapping.
                    index += 30;
                }
                else
                {
                    throw new ArgumentException(
                        "Serialnumber not correct format, should start with 'RM' or 'AV'", licenseKey);
                }
            }

            // For example an index of 2 becomes "02" and then, after Rot5, "57".
            var rot5Index = Convert.ToString(index, CultureInfo.InvariantCulture).PadLeft(2, '0');

            // reg code is the rot5 cipher of what we construct here
            return Rot5Encode(
                licenseKey.Substring(2, 7) // the 7 characters after the prefix of the license key, the serialnumber the customer knows
                + rot5Index); // the last two characters of the registration code
        }


        /// <summary>
        /// Converts a registration code into an DraneTia Licensekey.
        /// </summary>
        /// <param name="registrationCode">The registration code to convert.</param>
        /// <exception cref="ArgumentException">Regcode invalid!</exception>
        public static string ToLicenseKey(string registrationCode)
        {
            // Rot5 is its own inverse, so encoding the code again recovers the seven characters
            // and the two-digit index.
            if (string.IsNullOrEmpty(registrationCode)) throw new ArgumentNullException("registrationCode");
            if (registrationCode.Length != 9) throw new ArgumentException("registrationCode should be 9 characters long", registrationCode);

            string licenseKey;

            try
            {
                string inputRot5 = Rot5Encode(registrationCode);
                // Non-digit characters make Rot5Encode throw ArgumentOutOfRangeException, which is
                // not the FormatException caught below.
                int companyIndex = Convert.ToInt16(inputRot5.Substring(7, 2), CultureInfo.InvariantCulture);

                if (companyIndex >= 0 && companyIndex <= 25) // 'AV'
                {
                    licenseKey = "AV" + inputRot5.Substring(0, 7) + (char)(companyIndex + _capitalA);
                }
                else if (companyIndex >= 30 && companyIndex <= 55) // 'RM'
                {
                    // Adding 35 maps 30–55 back to 'A'–'Z' (30 + 35 = 65).
                    licenseKey = "RM" + inputRot5.Substring(0, 7) + (char)(companyIndex + 35);
                }
                else
                {
                    throw new ArgumentException("Registrationcode is invalid", registrationCode);
                }
            }
            catch (FormatException)
            {
                throw new ArgumentException("Registrationcode is invalid", registrationCode);
            }

            return licenseKey;
        }


        /// <summary>
        /// Determines the specified registration code is valid.
        /// </summary>
        /// <param name="input">The registration code.</param>
        /// <returns><c>true</c> if it is valid, <c>false</c> if not.</returns>
        public static bool IsValid(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (input.Length != 9) return false;
            // Checking for digits first guarantees that Rot5Encode cannot throw here.
            if (!IsAllDigits(input)) return false;

            int intval = Convert.ToInt16(Rot5Encode(input).Substring(7, 2), CultureInfo.InvariantCulture);

            // These are the same ranges that ToLicenseKey accepts.
            if ((intval >= 0 && intval <= 25) || (intval >= 30 && intval <= 55))
            {
                return true;
            }

            return false;
        }


        static bool IsAllDigits(string input)
        {
            return input.All(c => IsDigit(c));
        }


        static bool IsDigit(char c)
        {
            int chVal = c;

            if (chVal < _zero || chVal > _nine) return false;

            return true;
        }


        /// <summary>
        /// Each digit d becomes (d + 5) mod 10, for example '0'→'5' and '7'→'2'. Any other
        /// character throws.
        /// </summary>
        static string Rot5Encode(string input)
        {
            var result = new StringBuilder(input.Length);

            for (int pos = 0; pos < input.Length; pos++)
            {
                int ch = Convert.ToChar(input.Substring(pos, 1), CultureInfo.InvariantCulture);

                if (ch >= _zero && ch <= 52) ch += 5;
                else if (ch >= 53 && ch <= _nine) ch -= 5;
                else throw new ArgumentOutOfRangeException("input", "Only numbers allowed");

                result = result.Append((char)ch);
            }

            return result.ToString();
        }
    }
}
