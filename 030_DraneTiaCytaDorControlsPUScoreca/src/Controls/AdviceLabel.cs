/*
 * Builds a vertical list of advice items for display. AdviceLabel shows one Wingdings character as
 * a bullet next to a text label that wraps to the control's width, and keeps its own height equal
 * to the wrapped text. AdvicePanel creates an AdviceLabel or AdviceHeading for each added string
 * and stacks all children top to bottom at full client width. It restacks after every addition and
 * on every resize of the panel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	/// <summary>
	/// The bullet sits at a fixed point. The text label starts 20 pixels in, and the control's
	/// height follows the text label's wrapped height.
	/// </summary>
	internal sealed class AdviceLabel
		: Control
	{
		public AdviceLabel()
		{
			Label advice = new Label();
			Controls.Add(advice);

			//BulletText
			advice.Text = (char)108 + "";
			advice.Font = new Font("Wingdings", 10);
			advice.AutoSize = true;
			advice.Left = DynamicConstants.BulletLeft;
			advice.Top = DynamicConstants.BulletTop;

			//TextBox
			_label = new Label();
			Controls.Add(_label);
			_label.Font = new Font("Arial", 10, FontStyle.Regular);
			_label.Left = DynamicConstants.TextBoxLeft;
			_label.Padding = new Padding(5, 0, 5, 2);

			// Measures once at construction, using whatever Width the control has at that moment.
			SetLabelPosition();

			Resize += AdviceLabel_Resize;
		}

		/// <summary>
		/// Text is stored in the inner label. Setting it re-measures the label so the control's
		/// height matches the new wrapped text.
		/// </summary>
		public override string Text
		{
			get { return _label.Text; }
			set
			{
				_label.Text = value;
				SetLabelPosition();
			}
		}

		private void AdviceLabel_Resize(object sender, EventArgs e)
		{
			SetLabelPosition();
		}

		/// <summary>
		/// Caps the label width at the control width minus 20, and a height of 0 leaves the height
		/// unlimited, so AutoSize wraps the text (width 300 gives a label at most 280 wide).
		/// Setting Height can raise Resize, which calls this method again; the _positioning flag
		/// makes that nested call return at once.
		/// </summary>
		private void SetLabelPosition()
		{
			if (_positioning)
				return;

			try
			{
				_positioning = true;

				_label.MaximumSize = new Size(Width - _leftMargin, 0);
				_label.AutoSize = true;
				Height = _label.Height;
			}
			finally
			{
				_positioning = false;
			}
		}

		#region Static Constants

		private static class DynamicConstants
		{
			public const int BulletLeft = 5;
			public const int TextBoxLeft = 20;
			public const int BulletTop = 2;
		}
		#endregion

		#region Private Fields

		private bool _positioning;
		private readonly Label _label;
		private const int _leftMargin = DynamicConstants.TextBoxLeft;
		#endregion
	}

	public class AdvicePanel
		: Panel
	{
		public AdvicePanel()
		{
			Initialize();
		}

		public void AddAdvice(string advice)
		{
			if (advice == null)
				throw new ArgumentNullException("advice");

			AddAdviceElement(advice, AdviceItemType.Text);
		}

		public void AddAdviceHeading(string heading)
		{
			if (heading == null)
				throw new ArgumentNullException("heading");

			AddAdviceElement(heading, AdviceItemType.Heading);
		}

		/// <summary>
		/// Copies the children to a list first, so the loop does not enumerate the live collection
		/// while its children are being disposed.
		/// </summary>
		public void ClearAdvice()
		{
			foreach (Control item in Controls.Cast<Control>().ToList())
				item.Dispose();
			
			Controls.Clear();
		}

		private void Initialize()
		{
			Resize += (object o, EventArgs ev) => ArrangePanel();
			TabStop = false;
		}

		/// <summary>
		/// Places children in Controls order. Width is set before Height is read, so an AdviceLabel
		/// rewraps to the new width first. For example, heights 20 and 36 give tops 0 and 20.
		/// </summary>
		private void ArrangePanel()
		{
			SuspendLayout();
			
			try
			{
				int top = 0;
				foreach (Control control in Controls)
				{
					control.Location = new Point(0, top);
					control.Width = ClientSize.Width;
					top += control.Height;
				}
			}
			finally
			{
				ResumeLayout();
			}
		}

		private void AddAdviceElement(string text, AdviceItemType type)
		{
			Control control = CreateAdviceLabel(type);
			Controls.Add(control);
			// The text is set after the control is added. For an AdviceLabel this re-measures its
			// height before ArrangePanel stacks it.
			control.Text = text;

			ArrangePanel();
		}

		/// <summary>
		/// Any enum value other than Text or Heading throws InvalidOperationException.
		/// </summary>
		private static Control CreateAdviceLabel(AdviceItemType type)
		{
			switch (type)
			{
				case AdviceItemType.Text:
					return new AdviceLabel();
				case AdviceItemType.Heading:
					return new AdviceHeading();
			}

			throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Unknown advice item type: {0}", type));
		}

		private enum AdviceItemType
		{
			Text,
			Heading
		}
	}
}
