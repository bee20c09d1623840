/*
 * Turns a price element into a decimal, scaled down by its "decimals" attribute.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// parses a price XML element to decimal
    /// </summary>
    public static class PriceParser
    {
        public static decimal ParsePrice(XElement data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // parsen
            var decimals = int.Parse(data.Attribute("decimals").Value, CultureInfo.InvariantCulture);
            // Text "999" with decimals "2" gives 9.99; no debit or credit attribute is read, so
            // the sign comes only from the text.
            var price = decimal.Parse(data.Value, CultureInfo.InvariantCulture) / (int)Math.Pow(10, decimals);

            return price;
        }
    }
}
