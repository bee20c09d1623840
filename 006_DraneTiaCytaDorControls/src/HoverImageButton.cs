/*
 * A WinForms button-like control that draws an image, optionally followed by its Text, on top of a
 * repaint of its parent, so the control blends with what lies behind it. Setting Image stores a
 * copy made by ImageUtility.Copy and a second image from ImageUtility.Desaturate, which is drawn
 * while the control is disabled. Mouse enter and leave toggle a hover flag that adds a highlight
 * border during background painting. Enable, size, mouse and image changes all end in UpdateState,
 * which invalidates the control and, through OnInvalidated, the same area of the parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WinForms=System.Windows.Forms;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls
{
	class HoverImageButton : Control
	{
		Image _normalImage;
		Image _disabledImage;

		bool _hovered;

		private ToolTip _toolTip = new ToolTip();

		public bool ShowHoverBorder { get; set; } = true;

		public HoverImageButton() : this(true) { }

		public HoverImageButton(bool transParent)
		{
			if (transParent == true)
			{
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.UserPaint, true);
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				this.BackColor = Color.Black;
			}
			this.DoubleBuffered = true;
		}

		public Image Image
		{
			get { return _normalImage; }
			set { SetImage(value); }
		}

		/// <summary>
		/// The loaded bitmap is disposed when the using block ends, so SetImage must keep its own
		/// copy rather than this reference.
		/// </summary>
		public void LoadImage(string filename)
		{
			using (var bmp = new Bitmap(filename))
			{
				SetImage(bmp);
			}
		}

		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value;
				// A null value clears every tooltip registered on this control's ToolTip instead
				// of setting empty text.
				if (value != null)
				{
					_toolTip.SetToolTip(this, value);
				}
				else
				{
					_toolTip.RemoveAll();
				}
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			UpdateState();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateState();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				return base.CreateParams;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// The parent is painted first so that any pixels the image and text leave untouched
			// show the parent's content.
			this.PaintParent(e.Graphics);

			if (this.Enabled && _hovered && this.ShowHoverBorder)
			{
				// One pixel is taken off the width and height so the right and bottom edges of the
				// border fall inside the control.
				var border = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
				using (var pen = new Pen(ProfessionalColors.ButtonSelectedHighlightBorder))
					e.Graphics.DrawRectangle(pen, border);
			}
		}

		private void PaintParent(Graphics p)
		{
			var gc = p.BeginContainer();
			try
			{
				var area = this.Bounds;
				// Shifting by the control's position lines up the parent's coordinates with this
				// control's origin; EndContainer restores the transform afterwards.
				p.TranslateTransform(-this.Left, -this.Top);
				using (var args = new PaintEventArgs(p, area))
				{
					this.InvokePaintBackground(this.Parent, args);
					this.InvokePaint(this.Parent, args);
				}
			}
			finally
			{
				p.EndContainer(gc);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnPaint(e);
			Image image;
			var top = 0;
			var left = 0;
			var width = 0;
			if (_normalImage != null)
			{
				if (Enabled == true)
					image = _normalImage;
				else
					image = _disabledImage;

				// Example: with Height 24 and a 16-pixel image, top is 4; if Text is set, the
				// image sits at x 4 and the text starts at x 20.
				top = (Height - _normalImage.Height) / 2;
				if (string.IsNullOrEmpty(this.Text))
					left = (Width - _normalImage.Width) / 2;
				else
					left = 4;

				width = image.Width;
				e.Graphics.DrawImageUnscaled(image, new Rectangle(left, top, image.Width, image.Height));
			}

			if (!string.IsNullOrEmpty(this.Text))
			{
				using (var brush = new SolidBrush(SystemColors.ControlText))
				{
					var lineHeight = e.Graphics.MeasureString("X", this.Font).Height; //line spacing
					var verticalCenter = this.Height / 2 - lineHeight / 2 + 2; //2 is half the growth (default scale)
					e.Graphics.DrawString(this.Text, this.Font, brush, new PointF(left + width, verticalCenter));
				}
			}
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			if (this.Parent != null)
			{
				// Passing false invalidates only the parent itself, not its other children, so the
				// parent's pixels under this control get redrawn.
				this.Parent.Invalidate(new Rectangle(this.Location, this.Size), false);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_toolTip.Active = false;
			_toolTip.Active = true;

			_hovered = true;

			base.OnMouseEnter(e);

			UpdateState();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_hovered = false;
			base.OnMouseLeave(e);
			UpdateState();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				if (_normalImage != null)
				{
					_normalImage.Dispose();
					_normalImage = null;
				}

				if (_disabledImage != null)
				{
					_disabledImage.Dispose();
					_disabledImage = null;
				}

				if (_toolTip != null)
				{
					_toolTip.Dispose();
					_toolTip = null;
				}
			}
		}

		void UpdateState()
		{
			this.Invalidate();
		}

		/// <summary>
		/// The previous pair is disposed before any replacement; a null image leaves both fields
		/// null and OnPaint then draws text only.
		/// </summary>
		void SetImage(Image image)
		{
			if (_normalImage != null)
			{
				_normalImage.Dispose();
				_normalImage = null;
			}

			if (_disabledImage != null)
			{
				_disabledImage.Dispose();
				_disabledImage = null;
			}

			if (image != null)
			{
				_normalImage = ImageUtility.Copy(image);
				_disabledImage = ImageUtility.Desaturate(image, 0.0F);
			}

			UpdateState();
		}

		string _toolTipText;
	}
}
