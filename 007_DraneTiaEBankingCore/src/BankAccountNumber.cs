using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using DraneTia.Data.ValueTypes;


namespace DraneTia.EBanking.Core
{
    /// <summary>
    /// Encapsulates an bank account number in an IBAN or BBAN format.
    /// </summary>
    [Serializable]
    public sealed class BankAccountNumber : StringBase<BankAccountNumber>
    {
        /// <summary>
        /// An account number whose text, without spaces and dots, is at most this many characters
        /// long is treated as a BBAN; anything longer is treated as an IBAN.
        /// </summary>
        const int UNFORMATTEDBBAN_MAX_LENGTH = 14;


        /// <summary>
        /// Gets an empty bank account number.
        /// </summary>
        public static readonly BankAccountNumber Empty = new BankAccountNumber("");


        /// <summary>
        /// This field is not serialized, so the deserialization constructor has to recompute it
        /// from Value.
        /// </summary>
        [NonSerialized]
        bool _isBban;


        /// <summary>
        /// Initializes a new <see cref="BankAccountNumber"/> instance.
        /// </summary>
        /// <param name="accountNumber">The IBAN or BBAN bank account number to wrap.</param>
        public BankAccountNumber(string accountNumber)
            : base(FormatBankAccountNumber(accountNumber))
        {
            // The check runs on the already formatted value, so dots added by FormatBban do not
            // count towards the length.
            _isBban = CheckIsBban(Value);
        }

        /// <summary>
        /// This constructor is used when a serialized instance is read back; it restores the
        /// non-serialized BBAN flag.
        /// </summary>
        BankAccountNumber(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _isBban = CheckIsBban(Value);
        }


        /// <summary>
        /// Gets if the current bank account number is a BBAN.
        /// </summary>
        public bool IsBban
        {
            get { return _isBban; }
        }



        static bool CheckIsBban(string accountNumber)
        {
            return StripSpacesAndDots(accountNumber).Length <= UNFORMATTEDBBAN_MAX_LENGTH;
        }


        static string StripSpacesAndDots(string accountNumber)
        {
            return accountNumber.Replace(" ", string.Empty).Replace(".", string.Empty);
        }


        /// <summary>
        /// Input is routed by its stripped length. Input that no rule recognises is kept as given.
        /// </summary>
        static string FormatBankAccountNumber(string accountNumber)
        {
            if (accountNumber == null) throw new ArgumentNullException("accountNumber");

            if (CheckIsBban(accountNumber))
                return FormatBban(accountNumber);

            return FormatIban(accountNumber);
        }


        static string FormatIban(string accountNumber)
        {
            // IBANs are only stripped of spaces and upper-cased. For example "nl91 abna 0417 1643
            // 00" becomes "NL91ABNA0417164300".
            return accountNumber.Replace(" ", "").ToUpperInvariant();
        }


        static string FormatBban(string accountNumber)
        {
            string result = null;

            // Longer format might be like:
            // 00000000001234567890
            // P0001234567
            if (accountNumber.Length >= 6)
            {
                // P Account Number - eg P0000000340
                if ((accountNumber[0] == 'P') || accountNumber.Substring(0, 2) == "00")
                {
                    // If the parse fails, result stays null and the later rules still get a chance
                    // to match.
                    int account;

                    // Substring(1) also drops the first character of input that starts with "00",
                    // so "0012345" parses as 12345.
                    if (Int32.TryParse(accountNumber.Substring(1), out account))
                    {
                        // The number is zero-padded to seven digits after 'P'. For example "P340"
                        // becomes "P0000340".
                        result = string.Format(CultureInfo.InvariantCulture, "P{0:0000000}", account);
                    }
                }
            }

            // 8 characters or less
            if (accountNumber.Length > 0 && accountNumber.Length < 9)
            {
                // Any result from the rule above is overwritten here when the input is also
                // shorter than 9 characters.
                int account;

                // Digits alone, such as "340", are given the 'P' prefix too. A parsed value longer
                // than seven digits is written in full, not cut off.
                if (accountNumber[0] == 'P')
                {
                    if (Int32.TryParse(accountNumber.Substring(1), out account))
                        result = string.Format(CultureInfo.InvariantCulture, "P{0:0000000}", account);
                }
                else if (Int32.TryParse(accountNumber, out account))
                {
                    // A leading '-' or '+' is accepted by Int32.TryParse, so "-5" becomes
                    // "P-000005".
                    result = string.Format(CultureInfo.InvariantCulture, "P{0:0000000}", account);
                }
            }

            // Try to extract nine or ten digits followed by optional 'EUR' marker.
            if (string.IsNullOrEmpty(result))
            {
                string stripped = accountNumber.Replace(".", "").Replace(" ", "");

                // Note: the \\D should replace the usage of 'wordbreaks', because they are treacherous with hypenated accounts containing digits.
                Regex rxAccntNr = new Regex("(^|\\D)(\\d{9,10})(EUR|$)", RegexOptions.None);

                // Only the first run of 9 or 10 digits that is not preceded by a digit and is
                // followed by "EUR" or the end of the string is taken. Longer runs do not match.
                Match accntMatch = rxAccntNr.Match(stripped);

                if (accntMatch.Success)
                {
                    // Accepted ten digit format, example: 0123450018 becomes 012.34.50.018
                    string tenDigits = accntMatch.Groups[2].Value.PadLeft(10, '0');

                    // The arguments are strings, so the numeric format specifiers have no effect.
                    // The segment lengths come only from Substring.
                    result = String.Format(
                        CultureInfo.InvariantCulture,
                        "{0:000}.{1:00}.{2:00}.{3:00}",  // 012.34.50.018
                        tenDigits.Substring(0, 3),       // '012'
                        tenDigits.Substring(3, 2),       // '34'
                        tenDigits.Substring(5, 2),       // '50'
                        tenDigits.Substring(7, 3));      // '018'
                }
            }

            // If no rule matched, the input is returned unchanged, including any spaces or case.
            return result ?? accountNumber;
        }
    }
}
