/*
 * Shows a modal save dialog owned by a window given as an integer handle, then records the result
 * in properties read after Show returns. On cancel, FileSelected is false, FileName is empty and
 * FilterIndex is 0.
 */
using System;
using System.Windows.Forms;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class SaveFileHelper
	{
		public int FilterIndex { get; private set; }

		public string FileName { get; private set; }

		public bool FileSelected { get; private set; } 

		public void Show(string fileName, string initialDirectory, string filter, bool addExtension, int windowHandle, int filterIndex)
		{
			using (var dialog = new SaveFileDialog())
			{
				dialog.FileName = fileName;
				dialog.InitialDirectory = initialDirectory;
				dialog.Filter = filter;
				dialog.AddExtension = addExtension;
				dialog.CheckPathExists = true;
				dialog.ValidateNames = true;
				dialog.AutoUpgradeEnabled = true;
				dialog.OverwritePrompt = true;
				dialog.RestoreDirectory = true;
				dialog.CreatePrompt = false;
				// SaveFileDialog filter indexes start at 1.
				dialog.FilterIndex = filterIndex;

				// The integer handle is widened to IntPtr and wrapped so that window owns the
				// dialog.
				FileSelected = dialog.ShowDialog(new WindowWrapper(new IntPtr(windowHandle))) == DialogResult.OK;

				if (FileSelected)
				{
					FilterIndex = dialog.FilterIndex;
					FileName = dialog.FileName;
				}
				else
				{
					FilterIndex = 0;
					FileName = "";
				}
			}
		}
	}	
}
