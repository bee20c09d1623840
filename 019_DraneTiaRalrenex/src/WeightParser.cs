using System;
using System.Globalization;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Parser for weights.
    /// </summary>
    public static class WeightParser
    {
        /// <summary>
        /// Parses the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>
        /// The weight.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static decimal ParseWeight(XElement data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The decimals attribute is required and gives the number of implied decimal places in
            // the text.
            var decimals = int.Parse(data.Attribute("decimals").Value, CultureInfo.InvariantCulture);
            // The raw value is scaled down by that power of ten. For example, "12345" with
            // decimals="2" gives 123.45, and decimals="0" leaves it unchanged.
            return decimal.Parse(data.Value, CultureInfo.InvariantCulture) / (decimal)(int)Math.Pow(10, decimals);
        }
    }
}
