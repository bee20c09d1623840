using System;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Utility
{
	/// <summary>
	/// Contains methods to convert any supported datatype to string or vice versa.
	/// </summary>
	public static class TypeConverter
	{
		/// <summary>
		/// Returns a convertion to the <paramref name="type"/> in C# of string <paramref name="value"/>.
		/// </summary>
		/// <param name="value">The string to convert to the correct <paramref name="type"/>.</param>
		/// <param name="type">The <see cref="System.Type"/> to convert <paramref name="value"/> to.</param>
		/// <returns>The converted <paramref name="value"/> to <paramref name="type"/>, null if the type is X, or the unconverted <paramref name="value"/> if the type is unknown.</returns>
		public static object FromString(string value, string type)
		{
			// The type code selects the conversion; an unrecognised code, including an empty one,
			// falls through and returns the raw string unchanged.
			switch (type)
			{
				// X stands for a null or unset value, so the text content is ignored entirely.
				case "X":
					return null;
				case "I":
					return XmlConvert.ToInt32(value);
				case "Y":
					return XmlConvert.ToDecimal(value);
				case "N":
				case "F":
				case "B":
					// N, F and B all parse as double, so any fractional value comes back as a
					// double, never as a decimal.
					return XmlConvert.ToDouble(value);
				case "D":
				case "T":
					// Local mode converts the parsed instant to the machine's local time zone,
					// matching how GetString writes dates.
					return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
				default:
					return value;
			}
		}
	}
}
