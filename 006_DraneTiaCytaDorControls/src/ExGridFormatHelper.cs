using System;
using System.Collections.Generic;
using System.Drawing;
namespace DraneTia.CytaDor.Controls
{
	/// <summary>
	/// ExGridFormatHelper class is used to store various resources
	/// that are displayed within a grid.
	/// </summary>
	public class ExGridFormatHelper : IExGridFormatHelper, IDisposable
	{
		/// <summary>
		/// Gets the list of icons used within the grid.
		/// </summary>
		public IList<Icon> Icons { get; private set; }

		/// <summary>
		/// Initializes a new instance of the ExGridFormatHelper class.
		/// </summary>
		public ExGridFormatHelper()
		{
			Icons = new List<Icon>();
		}

		/// <summary>
		/// Adds an icon in the list of available icon used within the grid.
		/// </summary>
		/// <param name="location">The location of the icon to add.</param>
		public void AddIcon(string location)
		{
			// Icons are looked up by position, with show_icon's icon_num counted from 1, so the
			// order of AddIcon calls decides which icon each number shows.
			Icons.Add(new Icon(location));
		}

		#region Dispose pattern

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the object resources.
		/// </summary>
		/// <param name="disposing"><b>True</b> if the managed resources must be disposed; otherwise, <b>false</b>.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The icons are disposed but stay in the list, so the helper must not be used for
				// drawing after Dispose.
				foreach (var icon in Icons)
				{
					icon.Dispose();
				}
			}
		}
		#endregion
	}
}
