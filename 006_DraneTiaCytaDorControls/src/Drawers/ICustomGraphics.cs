/*
 * Declares a drawing surface with Graphics-style calls, which the icon, line, pie and string
 * drawer interfaces take as their target.
 */
using System;
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
	public interface ICustomGraphics
	{
		/// <summary>
		/// Setup and IntersectsWith both take the current cell's rectangle.
		/// </summary>
		void Setup(Rectangle currentCell);
		void DrawString(string s, Font font, Brush brush, RectangleF layout, StringFormat format);
		IntPtr GetHdc();
		void FillPie(Brush brush, int x, int y, float width, float height, float startAngle, float sweepAngle);
		void FillEllipse(Brush brush, int x, int y, float width, float height);
		void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
		void DrawIcon(Icon icon, Rectangle target);
		void DrawIconUnstretched(Icon icon, Rectangle target);
		void TranslateTransform(float dx, float dy);
		bool IntersectsWith(Rectangle currentCell);
	}
}
