/*
 * Converts an amount element into a signed decimal by scaling its digit text down by its
 * "decimals" attribute and negating it when "debitCredit" is "C".
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// parses transaction amount XElements into numbers
    /// </summary>
    public static class AmountParser
    {
        public static decimal ParseAmount(XElement data)
        {
            // check
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // do
            var isNegativeNumber = data.Attribute("debitCredit").Value == "C";
            var decimals = int.Parse(data.Attribute("decimals").Value, CultureInfo.InvariantCulture);
            // Text "12345" with decimals "2" gives 12345 / 100 = 123.45, and with debitCredit "C"
            // the result becomes -123.45.
            var amount = decimal.Parse(data.Value, CultureInfo.InvariantCulture) / (int)Math.Pow(10, decimals);
            if (isNegativeNumber)
            {
                amount *= -1;
            }

            return amount;
        }
    }
}
