namespace DraneTia.Shared.Office.MSWord
{
	/// <summary>
	/// This enum contains the different styles a segment or a document definition can have (that is, normal heading1 etc.). 
	/// The actual values can be found in the Microsoft Word API library. 
	/// Valid values are wdStyleNormal and wdStyleHeading1 - wdStyleHeading3 (where 1 to 3 is the heading level).
	/// </summary>
	public enum WordStyle
	{
		/// <summary>
		/// wdStyleNormal
		/// </summary>
		WDStyleNormal = -1,
		/// <summary>
		/// wdStyleHeading 1
		/// </summary>
		WDStyleHeading1 = -2,
		/// <summary>
		/// wdStyleHeading 2
		/// </summary>
		WDStyleHeading2 = -3,
		/// <summary>
		/// wdStyleHeading 3
		/// </summary>
		WDStyleHeading3 = -4
	}

}
