using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Base file response.
	/// </summary>
	public abstract class FileResponse : ResponseBase
	{
		private byte[] _contents;

		/// <summary>
		/// Gets or sets the file contents.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public virtual byte[] Contents
		{
			get { return _contents; }
			set { _contents = value; }
		}

		/// <summary>
		/// Gets the file contents as a <see cref="System.String"/>.
		/// </summary>
		/// <returns>The file contents as a String.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public string GetString()
		{
			// Encoding.Default is the machine's ANSI code page, so the result depends on system
			// settings; a null Contents throws.
			return Encoding.Default.GetString(Contents);
		}
	}
}
