using System;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Rounding helpers used to place axis bounds on round numbers.
	/// </summary>
	internal static class PresentationRounding
	{
		public static double RoundUp(double value, double roundingFactor)
		{
			// A zero factor would divide by zero, so the value is returned unchanged.
			if (roundingFactor == 0)
				return value;

			return roundingFactor * Math.Ceiling(value / roundingFactor);
		}

		public static double RoundDown(double value, double roundingFactor)
		{
			if (roundingFactor == 0)
				return value;

			return roundingFactor * Math.Floor(value / roundingFactor);
		}

		public static double GetRoundingFactor(double value)
		{
			// 1.5 decimals gives a limit of (int)10^1.5 = 31.
			return GetRoundingFactor(value, 1.5);
		}
		
		public static double GetRoundingFactor(double value, double decimals)
		{
			int maxValue = (int)Math.Pow(10, decimals);

			double absValue = Math.Abs(value);
			double factor = 1;

			// Scales until |value / factor| lies between maxValue / 10 (integer division) and
			// maxValue. With the default limit of 31 that is 3 to 30, so 470 gives factor 100. A
			// value of 0 never reaches the range: the factor shrinks until it underflows to 0, and
			// 0 / 0 gives NaN, which ends the loop with factor 0.
			while (absValue >= maxValue || absValue < maxValue / 10)
			{
				if (absValue >= maxValue)
					factor = factor * 10;
				else
					factor = factor / 10;

				absValue = Math.Abs(value / factor);
			}

			return factor;
		}
	}
}
