namespace DraneTia.CytaDor.Controls.Navigation
{
	/// <summary>
	/// Describes the size of a tab strip and its child controls.
	/// </summary>
	public enum TabStripSize
	{
		/// <summary>
		/// Standard controls size.
		/// </summary>
		Normal,
		
		/// <summary>
		/// Smaller controls.
		/// </summary>
		Small,
	}
}
