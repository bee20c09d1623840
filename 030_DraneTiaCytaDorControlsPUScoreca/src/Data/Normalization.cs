using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Perform linear normalization of a collection of values and vice-versa, using a specified range.
	/// </summary>
	/// <remarks>
	/// Additionally range of original values is rounded down or up.
	/// </remarks>
	internal sealed class Normalization
	{
		/// <summary>
		/// Scaling value used for normalization.
		/// </summary>
		public const int ScaleMax = 1000;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Normalization"/> class.
		/// </summary>
		/// <param name="data">Collection of values to normalize.</param>
		/// <param name="rangeMin">Minimum value of the normalized range.</param>
		/// <param name="rangeMax">Maximum value of the normalized range.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="data"/> is null.</exception>
		public Normalization(IEnumerable<double> data, double rangeMin, double rangeMax)
		{
			// An empty sequence makes Min throw InvalidOperationException, so data must hold at
			// least one value.
			if (data == null)
				throw new ArgumentNullException("data");

			double min = data.Min();
			// The range bounds always lie inside the scale, even when every data value lies
			// outside them.
			min = Math.Min(min, rangeMin);
			double max = data.Max();
			max = Math.Max(max, rangeMax);

			// The coarser of the two rounding factors is used so both ends round on the same grid.
			double roundingFactor = Math.Max(PresentationRounding.GetRoundingFactor(min), PresentationRounding.GetRoundingFactor(max));
			min = PresentationRounding.RoundDown(min, roundingFactor);
			// Example: data from 3 to 47 with range 0 to 50 gives factor 1, min 0 and max 50, so
			// the scale factor is 1000 / 50 = 20.
			max = PresentationRounding.RoundUp(max, roundingFactor);

			_factor = GetFactor(min, max);
			// With the offset, min maps to 0 and max maps to ScaleMax; in the example 25
			// normalizes to 500.
			_offset = _factor * min;
		}

		/// <summary>
		/// Perform normalization on a specified value.
		/// </summary>
		/// <param name="value">Value to be normalized.</param>
		/// <returns>The normalized value of <paramref name="value"/>.</returns>
		public double Normalize(double value)
		{
			return (_factor * value - _offset);
		}

		/// <summary>
		/// Inverse normalization of a normalized value.
		/// </summary>
		/// <param name="normalized">The normalized value.</param>
		/// <returns>The value for <paramref name="normalized"/>.</returns>
		public double GetValue(double normalized)
		{
			// Inverse of Normalize: in the example 500 maps back to 25.
			return ((normalized + _offset) / _factor);
		}

		private static double GetFactor(double min, double max)
		{
			// When all values are equal the span is zero, so a fixed factor is used instead of
			// dividing by zero.
			if (max - min == 0)
				return ScaleMax;

			return ScaleMax / (max - min);
		}
		#region Private Fields

		private double _factor;
		private double _offset;

		#endregion
	}
}
