/*
 * Draws a pie background and pie parts, each part from a start angle and a percentage.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
	public interface IPieDrawer
	{
		float DrawPiePart(ICustomGraphics g, float startAngle,
			int percentage, Rectangle target, Color color1, Color color2);
		void DrawPieBack(ICustomGraphics g, Rectangle target, Color color1, Color color2);
	}
}
