using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DraneTia.CytaDor.Controls.Properties;

namespace DraneTia.CytaDor.Controls {
	/// <summary>
	/// Provides service for drawing image (bitmap) to be placed in the grid.
	/// Each image is created using System.Drawing library and placed in the grid
	/// as a binary picture. Created image (bitmap) can be a part of the HTML
	/// document that is displayed in the HtmlViewer control.
	/// </summary>
	public sealed class OwnerDrawImageHelper : IDisposable {

		/// <summary>
		/// Gets a current bitmap that's being edited by image wizard specific commands.
		/// </summary>
		public Bitmap CurrentBitmap { get; private set; }

		/// <summary>
		/// Gets a current graphics from the bitmap that's being edited by image wizard commands.
		/// </summary>
		public Graphics Graphics { get; private set; }

		/// <summary>
		/// Initializes the grid's images helper and prepares it for drawing new image.
		/// Sets the current bitmap image using the specified size. Gets the graphics
		/// object linked to the current bitmap.
		/// </summary>
		public void NewBitmap(int width, int height) {
			CloseBitmap();
			// Any previous bitmap and graphics are disposed first, and all drawing calls then
			// target this new bitmap.
			this.CurrentBitmap = new Bitmap(width, height);
			this.Graphics = System.Drawing.Graphics.FromImage(this.CurrentBitmap);
		}

		/// <summary>
		/// Disposes the current graphics object and the current bitmap object.
		/// </summary>
		public void CloseBitmap() {
			if (this.Graphics != null)
				this.Graphics.Dispose();

			this.Graphics = null;

			if (this.CurrentBitmap != null)
				this.CurrentBitmap.Dispose();

			this.CurrentBitmap = null;
		}

		/// <summary>
		/// Saves current bitmap in PNG format (which is the only format supported
		/// by the HTML editor) and returns an array of the bytes that constructs
		/// this PNG image.
		/// </summary>
		/// <returns>Array of bytes that represents the current bitmap in <see cref="Image.RawFormat"/> PNG format.</returns>
		public object GetPictureVal() {
			ValidateBitmap();
			using (MemoryStream memoryStream = new MemoryStream()) {
				CurrentBitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
				// The PNG bytes are returned as a byte array typed as object.
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// Draws a line using the current image graphics.
		/// </summary>
		/// <param name="x1">X coordinate of the first line point.</param>
		/// <param name="y1">Y coordinate of the first line point.</param>
		/// <param name="x2">X coordinate of the second line point.</param>
		/// <param name="y2">Y coordinate of the second line point.</param>
		/// <param name="lineWidth">Width (thickness) of drawn line.</param>
		/// <param name="color">Line color - BGR color in little-endian encoding.</param>
		/// <param name="alpha">
		/// Opacity of the drawn element (1 is fully opaque, 0 is fully transparent) -
		/// in the range from 0 to 255.
		/// </param>
		public void DrawLine(int x1, int y1, int x2, int y2, float lineWidth, int color, int alpha) {
			ValidateBitmap();
			using (Pen pen = new Pen(GetColor(color, alpha), lineWidth)) {
				Graphics.DrawLine(pen, x1, y1, x2, y2);
			}
		}

		/// <summary>
		/// Draws the string using the current image graphics and the specified alignment.
		/// </summary>
		/// <param name="text">The text to be drawn.</param>
		/// <param name="fontName">Name of the font to be used.</param>
		/// <param name="fontSize">Size of the font to be used.</param>
		/// <param name="fontStyle">Font style.</param>
		/// <param name="color">Text color - BGR color in little-endian encoding.</param>
		/// <param name="left">Left boundary of the area where the drawn text should
		/// fit inside that rectangle area.</param>
		/// <param name="top">Top boundary of the area where the drawn text should
		/// fit inside that rectangle area.</param>
		/// <param name="width">Width of the area where the drawn text should fit
		/// inside that rectangle area.</param>
		/// <param name="height">Height of the area where the drawn text should fit
		/// inside that rectangle area.</param>
		/// <param name="alignment">Text align (left, center or right).</param>
		public void DrawString(string text, string fontName, int fontSize, System.Drawing.FontStyle fontStyle, int color,
			int left, int top, int width, int height, StringAlignment alignment) {

			ValidateBitmap();

			// Empty or negative areas draw nothing and do not throw.
			if (width <= 0 || height <= 0)
				return;

			Rectangle layoutRectangle = new Rectangle(left, top, width, height);

			using (StringFormat stringFormat = new StringFormat()) {
				stringFormat.Alignment = alignment;
				// The caller's text rendering hint is restored even if drawing throws.
				TextRenderingHint hint = Graphics.TextRenderingHint;
				try {
					Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
					using (Font font = new Font(fontName, fontSize, fontStyle)) {
						// The text is always opaque, and the color snaps to the nearest color the
						// graphics surface supports.
						using (SolidBrush brush = new SolidBrush(Graphics.GetNearestColor(GetColor(color, 255)))) {
							Graphics.DrawString(text, font, brush, layoutRectangle, stringFormat);
						}
					}
				} finally {
					Graphics.TextRenderingHint = hint;
				}
			}
		}

		/// <summary>
		/// Fills the rounded rectangle using the given fill color.
		/// </summary>
		/// <param name="left">Left boundary of the area where the rounded rectangle
		/// should be filled.</param>
		/// <param name="top">Top boundary of the area where the rounded rectangle
		/// should be filled.</param>
		/// <param name="width">Width of the area where the rounded rectangle should
		/// be filled.</param>
		/// <param name="height">Height of the area where the rounded rectangle should
		/// be filled.</param>
		/// <param name="roundRadius">Radius of the rounded corner.</param>
		/// <param name="color">Filling color - BGR color in little-endian encoding.</param>
		/// <param name="alpha">
		/// Opacity of the drawn element (1 is fully opaque, 0 is fully transparent) -
		/// in the range from 0 to 255.
		/// </param>
		public void FillRoundRectangle(int left, int top, int width, int height,
			int roundRadius, int color, int alpha) {

			ValidateBitmap();

			if (width <= 0 || height <= 0)
				return;

			SmoothingMode oldSmoothingMode = Graphics.SmoothingMode;
			Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			try {
				Rectangle rectangle = new Rectangle(left, top, width, height);
				using (var brush = new SolidBrush(GetColor(color, alpha))) {
					using (GraphicsPath path = RoundRect(rectangle, roundRadius)) {
						Graphics.FillPath(brush, path);
					}
				}
			} finally {
				Graphics.SmoothingMode = oldSmoothingMode;
			}
		}

		/// <summary>
		/// Draws the rounded rectangle's outline using the given line parameters.
		/// </summary>
		/// <param name="left">Left boundary of the area where the rounded rectangle
		/// should be outlined.</param>
		/// <param name="top">Top boundary of the area where the rounded rectangle
		/// should be outlined.</param>
		/// <param name="width">Width of the area where the rounded rectangle should
		/// be outlined.</param>
		/// <param name="height">Height of the area where the rounded rectangle should
		/// be outlined.</param>
		/// <param name="lineWidth">Outline line width.</param>
		/// <param name="roundRadius">Radius of the rounded corner.</param>
		/// <param name="color">Outline line color - BGR color in little-endian encoding.</param>
		/// <param name="alpha">
		/// Opacity of the drawn element (1 is fully opaque, 0 is fully transparent) -
		/// in the range from 0 to 255.
		/// </param>
		public void DrawRoundRectangle(int left, int top, int width, int height,
			float lineWidth, int roundRadius, int color, int alpha) {

			ValidateBitmap();

			if (width <= 0 || height <= 0)
				return;

			SmoothingMode oldSmoothingMode = Graphics.SmoothingMode;
			Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			try {
				Rectangle rectangle = new Rectangle(left, top, width, height);
				using (Pen pen = new Pen(GetColor(color, alpha), lineWidth)) {
					using (GraphicsPath path = RoundRect(rectangle, roundRadius)) {
						Graphics.DrawPath(pen, path);
					}
				}
			} finally {
				Graphics.SmoothingMode = oldSmoothingMode;
			}
		}

		/// <summary>
		/// Fills the rectangle using the specified area and color.
		/// </summary>
		/// <param name="left">Left boundary of the area where the rectangle should
		/// be filled.</param>
		/// <param name="top">Top boundary of the area where the rectangle should
		/// be filled.</param>
		/// <param name="width">Width of the area where the rectangle should be filled.</param>
		/// <param name="height">Height of the area where the rectangle should be filled.</param>
		/// <param name="color">Filling color - BGR color in little-endian encoding.</param>
		/// <param name="alpha">
		/// Opacity of the drawn element (1 is fully opaque, 0 is fully transparent) -
		/// in the range from 0 to 255.
		/// </param>
		public void FillRectangle(int left, int top, int width, int height, int color, int alpha) {

			ValidateBitmap();

			if (width <= 0 || height <= 0)
				return;

			Rectangle rectangle = new Rectangle(left, top, width, height);
			using (SolidBrush brush = new SolidBrush(GetColor(color, alpha))) {
				Graphics.FillRectangle(brush, rectangle);
			}
		}

		/// <summary>
		/// Draws the rectangle using the specified area and outline parameters.
		/// </summary>
		/// <param name="left">Left boundary of the area where the rectangle should
		/// be drawn.</param>
		/// <param name="top">Top boundary of the area where the rectangle should
		/// be drawn.</param>
		/// <param name="width">Width of the area where the rectangle should be drawn.</param>
		/// <param name="height">Height of the area where the rectangle should be drawn.</param>
		/// <param name="lineWidth">Outline line width.</param>
		/// <param name="color">Outline line color - BGR color in little-endian encoding.</param>
		/// <param name="alpha">
		/// Opacity of the drawn element (1 is fully opaque, 0 is fully transparent) -
		/// in the range from 0 to 255.
		/// </param>
		public void DrawRectangle(int left, int top, int width, int height,
			float lineWidth, int color, int alpha) {

			ValidateBitmap();

			if (width <= 0 || height <= 0)
				return;

			Rectangle rectangle = new Rectangle(left, top, width, height);
			using (Pen pen = new Pen(GetColor(color, alpha), lineWidth)) {
				Graphics.DrawRectangle(pen, rectangle);
			}
		}

		/// <summary>
		/// Draws the icon (bitmap) in its original size using the specified top left point.
		/// </summary>
		/// <param name="fileName">Image file name (may be in different formats).</param>
		/// <param name="left">X coordinate of the first pixel that belongs to the drawn image.</param>
		/// <param name="top">Y coordinate of the first pixel that belongs to the drawn image.</param>
		public void DrawImage(string fileName, int left, int top) {
			ValidateBitmap();
			using (Image image = Image.FromFile(fileName)) {
				DrawImageInternal(image, left, top, image.Width, image.Height,
					HorizontalAlign.Left, VerticalAlignment.Top);
			}
		}

		/// <summary>
		/// Draws the icon (bitmap) in the specified area and using the specified
		/// alignment. Bitmap is not resized in this method.
		/// </summary>
		/// <param name="fileName">Image file name (may be in different formats).</param>
		/// <param name="left">Left boundary of the area where the bitmap should
		/// be placed inside that rectangle area.</param>
		/// <param name="top">Top boundary of the area where the bitmap should
		/// be placed inside that rectangle area.</param>
		/// <param name="width">Width of the area where the drawn bitmap should
		/// be placed inside that rectangle area.</param>
		/// <param name="height">Height of the area where the drawn bitmap should
		/// be placed inside that rectangle area.</param>
		/// <param name="horizontalAlignment">Horizontal alignment (left, center, right).</param>
		/// <param name="verticalAlignment">Vertical alignment (top, center, bottom).</param>
		public void DrawImageInRectangle(string fileName, int left, int top,
			int width, int height, HorizontalAlign horizontalAlignment,
			VerticalAlignment verticalAlignment) {

			ValidateBitmap();

			using (Image image = Image.FromFile(fileName)) {
				DrawImageInternal(image, left, top, width, height, horizontalAlignment,
					verticalAlignment);
			}
		}

		void DrawImageInternal(Image image, int x, int y, int width, int height,
			HorizontalAlign horizontalAlignment, VerticalAlignment verticalAlignment) {

			int xe = 0;
			int ye = 0;

			if (width <= 0 || height <= 0)
				return;

			switch (horizontalAlignment) {
				case HorizontalAlign.Center:
					// The image is centered on the area, for example an area from x = 10 with
					// width 40 and an image 16 wide gives x = 10 + 20 - 8 = 22.
					xe = x + width / 2 - image.Width / 2;
					break;
				case HorizontalAlign.Left:
					xe = x;
					break;
				case HorizontalAlign.Right:
					xe = x + width - image.Width;
					break;
			}

			switch (verticalAlignment) {
				case VerticalAlignment.Bottom:
					ye = y + height - image.Height;
					break;
				case VerticalAlignment.Center:
					ye = y + height / 2 - image.Height / 2;
					break;
				case VerticalAlignment.Top:
					ye = y;
					break;
			}

			// The image is clipped to the area, so a larger image is cut off rather than drawn
			// outside it. The old clip is restored afterwards.
			Region oldClip = Graphics.Clip;
			try {
				Graphics.Clip = new Region(new Rectangle(x, y, width, height));
				Graphics.DrawImage(image, xe, ye, image.Width, image.Height);
			} finally {
				Graphics.Clip = oldClip;
			}
		}

		static GraphicsPath RoundRect(Rectangle rectangle, int roundRadius) {
			// The arc centers are inset by the radius, so each corner arc touches the original
			// rectangle's edges.
			Rectangle arc = Rectangle.Inflate(rectangle, -roundRadius, -roundRadius);
			GraphicsPath path = new GraphicsPath();
			try {
				path.StartFigure();
				path.AddArc(RoundBounds(arc.Right - 1, arc.Bottom - 1, roundRadius), 0.0F, 90.0F);
				path.AddArc(RoundBounds(arc.Left, arc.Bottom - 1, roundRadius), 90.0F, 90.0F);
				path.AddArc(RoundBounds(arc.Left, arc.Top, roundRadius), 180.0F, 90.0F);
				path.AddArc(RoundBounds(arc.Right - 1, arc.Top, roundRadius), 270.0F, 90.0F);
				path.CloseFigure();
				return path;
			} catch {
				if (path != null)
					path.Dispose();
				throw;
			}
		}

		static Rectangle RoundBounds(int x, int y, int rounding) {
			// The bounds span the radius on each side of the center plus one pixel, for example a
			// radius of 4 gives a 9×9 square.
			return new Rectangle(x - rounding, y - rounding, 2 * rounding + 1, 2 * rounding + 1);
		}

		static Color GetColor(int color, int alpha) {
			int blue = color & 0x000000FF;
			int green = (color & 0x0000FF00) >> 8;
			int red = (color & 0x00FF0000) >> 16;
			// The low byte becomes red and bits 16 to 23 become blue, so 0x0000FF gives pure red.
			// An alpha outside 0 to 255 makes FromArgb throw.
			return Color.FromArgb(alpha, blue, green, red);
		}

		void ValidateBitmap() {
			// Every drawing call needs NewBitmap to have been called first, and it is needed again
			// after CloseBitmap or Dispose.
			if (this.CurrentBitmap == null || this.Graphics == null) {
				throw new InvalidOperationException(Resources.ExceptionMessageCallNewBitmap);
			}
		}

		#region Dispose pattern

		/// <summary>
		/// Releases all resources used by this <see cref="OwnerDrawImageHelper"/>.
		/// </summary>
		public void Dispose() {
			this.CloseBitmap();
		}

		#endregion
	}
	}
