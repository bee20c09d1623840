/*
 * Draws a bordered, lightly filled card with an anti-aliased title in a header, adds an optional
 * tooltip on the title, and hosts caller content in an inner panel below the header. Callers add
 * their controls to ContentPanel, whose position and size are fixed from the width and height
 * given at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	/// <summary>
	/// Provides a dashboard panel control
	/// </summary>
	public class DashPanel : Panel
	{
		public DashPanel(string title, string toolTip, int width, int height)
		{
			this.SetStyle(ControlStyles.UserPaint, true);
			this.Margin = new Padding(5);

			this.Width = width;
			this.Height = height;

			CustomLabel lbl = new CustomLabel();

			Controls.Add(lbl);
			lbl.Location = new Point(18, 16);
			lbl.Width = this.Width - 40;
			lbl.Font = new Font("Arial", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
			lbl.ForeColor = Color.FromArgb(50, 50, 50);
			lbl.Text = title;

			if (!String.IsNullOrEmpty(toolTip))
			{
				_toolTip = new ToolTip();
				_toolTip.SetToolTip(lbl, toolTip);
			}
			ContentPanel = new Panel();

			Controls.Add(ContentPanel);
			ContentPanel.Location = new Point(1, _headerHeight + 1);
			// Example: 300 by 200 gives a content panel at (1, 53) of 298 by 146, inside the
			// one-pixel border and below the divider at y 52.
			ContentPanel.Size = new Size(this.Width - 2, this.Height - _headerHeight - 2);
			this.TabStop = false;
		}

		private class CustomLabel : Label
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				if (e == null) throw new ArgumentNullException("e");

				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				base.OnPaint(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");

			using (SolidBrush bBrush = new SolidBrush(_borderColor))
			using (Pen bPen = new Pen(bBrush, 1))
			using (SolidBrush fBrush = new SolidBrush(Color.FromArgb(250, 250, 250)))
			{
				// Width and height are reduced by one because DrawRectangle puts the right and
				// bottom edges at x + width and y + height, which would otherwise fall outside the
				// control.
				Rectangle fillRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
				e.Graphics.FillRectangle(fBrush, fillRect);
				e.Graphics.DrawRectangle(bPen, fillRect);

				Point p1 = new Point(1, _headerHeight);
				Point p2 = new Point(this.Width - 2, _headerHeight);
				e.Graphics.DrawLine(bPen, p1, p2);
			}

			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing && _toolTip != null)
			{
				_toolTip.Dispose();
				_toolTip = null;
			}
		}

		public Panel ContentPanel { get; private set; }

		/// <summary>
		/// Shared by the constructor and OnPaint: the divider line and the content panel's top edge
		/// both derive from it.
		/// </summary>
		const int _headerHeight = 52;
		ToolTip _toolTip;
		static readonly Color _borderColor = Color.FromArgb(239, 239, 239);
	}
}
