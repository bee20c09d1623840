using System;
using System.Diagnostics;

namespace DraneTia.CytaDor.Controls.Utility
{
	/// <summary>
	/// Provides helper methods for debugging issues.
	/// </summary>
	internal static class DebuggerHelper
	{
		/// <summary>
		/// Helper method which breaks into the debugger if it is attached
		/// and an unexpected exception occurs.
		/// </summary>
		/// <param name="ex"></param>
		[DebuggerHidden()]
		public static void ExceptionOccured(Exception ex)
		{
			// Does nothing unless a debugger is attached; the exception itself is not used.
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
		}
	}
}
