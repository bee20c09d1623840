/*
 * Draws text in a target rectangle with given offsets, vertical alignment, string format and
 * color.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
	public interface IStringDrawer
	{
		void Draw(ICustomGraphics g,
			string text, Font font, Rectangle target, int left, int top,
			DraneTia.CytaDor.Controls.Utility.VerticalAlignment verticalAlign,
			StringFormat format, Color foreColor);
	}
}
