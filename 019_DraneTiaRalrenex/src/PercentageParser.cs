/*
 * Turns a percentage element into a decimal by dividing its text by ten to the power of its
 * "decimals" attribute.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// parses a percentage XML element to decimal
    /// </summary>
    internal static class PercentageParser
    {
        public static decimal ParsePercentage(XElement data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // parsen
            var decimals = int.Parse(data.Attribute("decimals").Value, CultureInfo.InvariantCulture);
            // Text "1550" with decimals "2" gives 15.5; no sign attribute is read, so a negative
            // value must appear in the text itself.
            var percentage = decimal.Parse(data.Value, CultureInfo.InvariantCulture) / (int)Math.Pow(10, decimals);

            return percentage;
        }
    }
}
