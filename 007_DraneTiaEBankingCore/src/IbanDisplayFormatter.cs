using System.Text;


namespace DraneTia.EBanking.Core
{
    /// <summary>
    /// Encapsulates code that formats IBANs for display.
    /// </summary>
    public static class IbanDisplayFormatter
    {
        /// <summary>
        /// Formats an (unformatted) IBAN for display.
        /// </summary>
        /// <param name="ibanNumber">The IBAN to format.</param>
        /// <returns>The formatted IBAN in <paramref name="ibanNumber"/>.</returns>
        public static string FormatDisplayIban(string ibanNumber)
        {
            // Spaces are removed first, so input that is already grouped is grouped again in the
            // same way.
            if (ibanNumber == null) throw new System.ArgumentNullException("ibanNumber");

            ibanNumber = ibanNumber.Replace(" ", "");

            var stb = new StringBuilder();

            // Strict '>' keeps a final group of exactly four characters from getting a trailing
            // space. For example "NL91ABNA0417164300" becomes "NL91 ABNA 0417 1643 00".
            while (ibanNumber.Length > 4)
            {
                stb.Append(ibanNumber.Substring(0, 4));
                stb.Append(' ');
                ibanNumber = ibanNumber.Substring(4);
            }

            stb.Append(ibanNumber);

            // TrimEnd only has an effect when the input is empty.
            return stb.ToString().TrimEnd();
        }
    }
}
