/*
 * Draws an icon into a target rectangle on an ICustomGraphics surface.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
	public interface IIconDrawer
	{
		void Draw(
			ICustomGraphics g, Icon icon, Rectangle target, 
			DraneTia.CytaDor.Controls.Utility.VerticalAlignment verticalAlign, 
			int indent, int iconSize);
	}
}
