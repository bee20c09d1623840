using System.Drawing;


namespace DraneTia.CytaDor.Controls.Navigation
{
	/// <summary>
	/// Returns a color for the given parameters.
	/// </summary>
	internal delegate Color GetColorDelegate(params object[] parameters);

	/// <summary>
	/// Describes the navigation color themes.
	/// </summary>
	public enum NavigationTheme
	{
		/// <summary>
		/// Light color theme.
		/// </summary>
		LightMode,
		
		/// <summary>
		/// Dark color theme.
		/// </summary>
		DarkMode,
		
		/// <summary>
		/// Color theme that uses the current Windows theme colors.
		/// </summary>
		WindowsColor,
	}
}
