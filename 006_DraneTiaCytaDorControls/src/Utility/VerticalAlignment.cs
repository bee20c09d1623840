namespace DraneTia.CytaDor.Controls.Utility
{
	/// <summary>
	/// Describes vertical alignment.
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>
		/// Order is Top, Center, Bottom, so the underlying values are 0, 1 and 2.
		/// </summary>
		Top, Center, Bottom
	}
}
