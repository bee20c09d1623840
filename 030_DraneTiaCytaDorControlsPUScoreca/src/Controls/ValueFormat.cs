/*
 * Holds an immutable number format made of a multiplier, a count of decimals and a symbol, which
 * must not be null. ValueFormatter picks one for axis labels and applies it when formatting
 * values.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using System;

    internal sealed class ValueFormat
    {
        public ValueFormat(double multiplier, int decimals, string symbol)
        {
            if (symbol == null)
            {
                throw new System.ArgumentNullException("symbol");
            }

            this.Multiplier = multiplier;
            this.Decimals = decimals;
            this.Symbol = symbol;
        }

        public double Multiplier { get; private set; }

        public int Decimals { get; private set; }

        public string Symbol { get; private set; }
    }
}
