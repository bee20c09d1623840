/*
 * Draws cell lines and a bottom border in the fore color, and a bottom margin in the back color,
 * within a target rectangle.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
	public interface ILineDrawer
	{
		void DrawCellUpline(ICustomGraphics g, Rectangle target, Color foreColor);
		void DrawCellDoubleDownline(ICustomGraphics g, Rectangle target, Color foreColor);
		void DrawCellBorderBottom(ICustomGraphics g, Rectangle target, Color foreColor);
		void DrawCellMarginBottom(ICustomGraphics g, Rectangle target, int bottomMargin, Color backColor);
	}
}
