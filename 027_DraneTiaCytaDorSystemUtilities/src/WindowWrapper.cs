/*
 * Adapts a raw window handle to IWin32Window so it can be the owner of a Forms dialog, as in
 * SaveFileHelper.
 */
using System;
using System.Windows.Forms;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class WindowWrapper : IWin32Window
	{
		private IntPtr _hwnd;

		public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle
		{
			get { return _hwnd; }
		}
	}
}
