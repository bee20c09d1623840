/*
 * Builds PathGradientBrush objects that blend three colors across a rectangle, either top to
 * bottom or left to right. Each brush traces a six-point outline whose edge colors match their
 * side and whose center takes the middle color. The caller owns and must dispose the returned
 * brush.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraneTia.CytaDor.Controls.Utility
{
	/// <summary>
	/// Provides helper methods for creating gradient brushes
	/// of various styles.  PathGradientBrush exposes more
	/// flexibility in controlling the gradient colors output
	/// than LinearGradientBrush, hence why we are using it 
	/// over the former.
	/// </summary>
	internal static class GradientBrush
	{
		public static Brush GetVerticalGradientBrush(RectangleF bounds, Color top, Color middle, Color bottom)
		{
			PathGradientBrush brush = null;

			try
			{
				// For bounds (0,0,100,40) the outline runs down the left edge at y 0, 20 and 40,
				// then back up the right edge, with the center at (50,20).
				brush = new PathGradientBrush(new PointF[]
				{
					new PointF(bounds.Left, bounds.Top), 
					new PointF(bounds.Left, (bounds.Top + bounds.Bottom) / 2), 
					new PointF(bounds.Left, bounds.Bottom), 
					new PointF(bounds.Right, bounds.Bottom), 
					new PointF(bounds.Right, (bounds.Top + bounds.Bottom) / 2), 
					new PointF(bounds.Right, bounds.Top), 
				}
				);
				// Colors are listed in outline order, so both top corners get top and both bottom
				// corners get bottom.
				brush.SurroundColors = new Color[] { top, middle, bottom, bottom, middle, top };
				brush.CenterColor = middle;
				brush.CenterPoint = new PointF((bounds.Left + bounds.Right) / 2, (bounds.Top + bounds.Bottom) / 2);

				return brush;
			}
			catch (Exception)
			{
				// If setting the colors or the center throws, the half-built brush is disposed
				// before the exception is rethrown.
				if (brush != null)
				{
					brush.Dispose();
				}
				throw;
			}
		}

		public static Brush GetHorizontalGradientBrush(RectangleF bounds, Color left, Color middle, Color right)
		{
			PathGradientBrush brush = null;

			try
			{
				brush = new PathGradientBrush(new PointF[]
				{
					new PointF(bounds.Left, bounds.Top), 
					new PointF((bounds.Left + bounds.Right) / 2, bounds.Top), 
					new PointF(bounds.Right, bounds.Top), 
					new PointF(bounds.Right, bounds.Bottom), 
					new PointF((bounds.Left + bounds.Right) / 2, bounds.Bottom), 
					new PointF(bounds.Left, bounds.Bottom), 
				}
				);
				brush.SurroundColors = new Color[] { left, middle, right, right, middle, left };
				brush.CenterColor = middle;
				brush.CenterPoint = new PointF((bounds.Left + bounds.Right) / 2, (bounds.Top + bounds.Bottom) / 2);

				return brush;
			}
			catch (Exception)
			{
				if (brush != null)
				{
					brush.Dispose();
				}
				throw;
			}
		}
	}
}
