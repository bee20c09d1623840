/*
 * Turns doubles into display strings by scaling, rounding and culture-aware number formatting. It
 * also picks a ValueFormat for axis labels, which scales values to k or M, and for tooltips, which
 * leave values unscaled. Both pickers size the decimals with GetNumberOfDecimals, so smaller
 * values get more decimals and larger ones fewer.
 */
using System;
using System.Globalization;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    internal static class ValueFormatter
    {
        public static string Format(double value, ValueFormat format)
        {
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }

            // Take 1234.5 with multiplier 0.001, 2 decimals and symbol k. It scales to 1.2345,
            // rounds to 1.23 and, in an English culture, prints as 1.23k.
            double val = (value * format.Multiplier);
            val = Math.Round(val, format.Decimals, MidpointRounding.AwayFromZero);
            // The format string is built with the invariant culture, but the number itself is
            // formatted with the current culture's separators.
            string str = "N" + format.Decimals.ToString(CultureInfo.InvariantCulture);
            return val.ToString(str, CultureInfo.CurrentCulture) + format.Symbol;
        }

        public static ValueFormat DetermineAxisFormat(double value)
        {
            double multi;
            string symbol;
            if (value >= 1000000)
            {
                multi = 0.000001;
                symbol = "M";
            }
            else if (value >= 1000)
            {
                multi = 0.001;
                symbol = "k";
            }
            else
            {
                multi = 1;
                symbol = String.Empty;
            }

            // Decimals come from the scaled value. For example, 2500 becomes 2.5 with the k
            // symbol, and Log10(2.5) rounds up to 1, giving 2 decimals.
            int decimals = GetNumberOfDecimals(multi * value);

            return new ValueFormat(multi, decimals, symbol);
        }

        public static ValueFormat DetermineTooltipFormat(double value)
        {
            int decimals = GetNumberOfDecimals(value);

            return new ValueFormat(1, decimals, "");
        }

        private static int GetNumberOfDecimals(double value)
        {
            // For 0.05, Log10 is about -1.3 and the ceiling is -1, giving 4 decimals. For 123456,
            // the ceiling is 6, giving -3, which is clamped to 0.
            int decimals = 3 - (int)Math.Ceiling(Math.Log10(value));
            if (decimals < 0)
            {
                decimals = 0;
            }
            else if (decimals > 5)
            {
                decimals = 5;
            }

            return decimals;
        }
    }
}
