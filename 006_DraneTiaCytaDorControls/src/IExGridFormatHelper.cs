/*
 * Holds a list of icons and adds more by location string.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DraneTia.CytaDor.Controls
{
	public interface IExGridFormatHelper
	{
		IList<Icon> Icons { get; }
		void AddIcon(string location);
	}
}
