namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Define a graphical (x/y) location, and an optional label.
	/// </summary>
	/// <remarks>
	/// Its primary purpose is to carry advice-related values between layers.
	/// Also known as a Data Point, or DataPoint.
	/// </remarks>
	public class DataPointDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataPointDefinition"/> class.
		/// </summary>
		public DataPointDefinition()
		{
		}

		/// <summary>
		/// Gets or sets the horizontal location.
		/// </summary>
		public double XValue { get; set; }

		/// <summary>
		/// Gets or sets the vertical location.
		/// </summary>
		public double KpiValue { get; set; }

		/// <summary>
		/// Gets or sets the vertical location
		/// </summary>
		public double FullValue { get; set; }

		/// <summary>
		/// Gets or sets the text to label this datapoint.
		/// </summary>
		public string Label { get; set; }
	}
}
