namespace DraneTia.CytaDor.Controls.Utility
{
	/// <summary>
	/// Window message ids that the colour cache watches.
	/// </summary>
	internal enum WindowsMessage
	{
		/// <summary>WM_SYSCOLORCHANGE: a system colour setting changed.</summary>
		SYSCOLORCHANGE = 0x0015,

		/// <summary>The colour cache's own repost of WM_SYSCOLORCHANGE (the id plus 0x2000), handled after the queued messages.</summary>
		DELAYEDSYSCOLORCHANGE = SYSCOLORCHANGE + 0x2000,
	}
}
