/*
 * Parses a quantity element as an integer and applies the sign given by its "plusMinus" attribute.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// parses a quantity XML element to int
    /// </summary>
    public static class QuantityParser
    {
        public static int ParseQuantity(XElement data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // parsen
            var quantity = int.Parse(data.Value, CultureInfo.InvariantCulture);

            // "5" with plusMinus "M" gives -5, any other value keeps it positive, and a missing
            // attribute throws NullReferenceException.
            if (data.Attribute("plusMinus").Value == "M")
            {
                quantity *= -1;
            }
            return quantity;
        }
    }
}
