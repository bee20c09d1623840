using DraneTia.CytaDor.Controls.Properties;
using DraneTia.CytaDor.Controls.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.AVInput
{
	/// <summary>
	/// A user control showing an AV-Win lookup.
	/// </summary>
	/// <remarks>
	/// When using in the designer, make sure to set the 'ObjectCode' property to the
	/// object code of the appropriate lookup table.
	/// </remarks>
	public class Lookup : Control
	{
		/// <summary>
		/// Raised whenever validation passes on leaving the field and after every lookup, even if
		/// the text did not actually change.
		/// </summary>
		public event EventHandler<EventArgs> ValueChanged;
		private const int WM_KEYDOWN = 256;
		private const int IMAGE_HEIGHT = 23;

		private TextBox _valueTextBox;
		private Button _lookupButton;
		private TextBox _descriptionTextBox;
		private AVLookupProxy _avLookup;
		private bool _changed;
		private string _objectCode;
		private bool _descriptionVisible = true;

		public Lookup()
		{
			Initialize();
		}

		/// <summary>
		/// Creates a new lookup.
		/// </summary>
		public Lookup(string objectCode)
		{
			// Set before Initialize; the setter only builds the proxy once the control is created,
			// so here it just stores the code.
			ObjectCode = objectCode;
			Initialize();
		}

		protected override void OnCreateControl()
		{
			try
			{
				base.OnCreateControl();

				// The proxy is never built in the designer, so lookup, validation and description
				// calls need a running form.
				if (!DesignMode)
				{
					InitAvProxy();
				}
			}
			catch (Exception ex)
			{
				DebuggerHelper.ExceptionOccured(ex);
				throw;
			}
		}

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		protected void OnValueChanged(EventArgs e)
		{
			UpdateDescription();

			EventHandler<EventArgs> handler = ValueChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		
		/// <summary>
		/// Gets or sets the width of the inputbox.
		/// </summary>
		/// <remarks>
		/// Combine this property with <see cref="DescriptionVisible"/> to
		/// exactly specify a control's width.
		/// </remarks>
		[Description("The width of the value textbox.")]
		[DefaultValue(200)]
		public int InputWidth
		{
			get { return _valueTextBox.Width; }
			set
			{
				_valueTextBox.Width = value;
				if (!DescriptionVisible)
				{
					// Without a description the control is exactly textbox plus button; e.g. 200 +
					// 23 gives a width of 223.
					Width = _valueTextBox.Width + _lookupButton.Width;
				}
				SetControlPositions();
			}
		}

		/// <summary>
		/// Gets or sets the object code of the lookup form.
		/// </summary>
		[Description("Gets or sets the object code of the lookup form.")]
		public string ObjectCode
		{
			get { return _objectCode; }
			set
			{
				_objectCode = value;
				if (Created)
				{
					InitAvProxy();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the description should be displayed or not.
		/// </summary>
		/// <remarks>
		/// Combine this property with <see cref="InputWidth"/> to exactly specify a control's width.
		/// </remarks>
		[Description("Determines whether a description should be shown.")]
		public bool DescriptionVisible
		{
			get { return _descriptionVisible; }
			set
			{
				_descriptionVisible = value;
				_descriptionTextBox.Visible = value;
				SetAnchoring();
				SetControlPositions();
			}
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		[Description("Gets or sets the value.")]
		public string Value
		{
			get { return _valueTextBox.Text ?? ""; }
			set
			{
				_valueTextBox.Text = value;
				// Clears any selection so that setting a value from code does not leave the text
				// highlighted.
				_valueTextBox.Select(0, 0);
			}
		}

		/// <summary>
		/// Cancels input focus change if the input value is not valid.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Unchanged text is never rechecked, so leaving the field repeatedly costs no proxy
			// calls.
			if (_changed)
			{
				e.Cancel = !ValidateInput();

				if (e.Cancel)
				{
					// Focus is put back on the inner textbox, because the control itself is not a
					// tab stop.
					_valueTextBox.Focus();
				}
			}

			base.OnValidating(e);

			if (!e.Cancel)
			{
				// Cleared only on success, so a rejected value is checked again on the next
				// attempt to leave.
				_changed = false; // reset change
				OnValueChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Initializes the controls.
		/// </summary>
		private void Initialize()
		{
			// initialize value textbox
			_valueTextBox = new TextBox()
			{
				Left = 0,
				Top = 2,
				CharacterCasing = CharacterCasing.Upper,
			};

			// initialize lookup button
			_lookupButton = new NotSelectableButton()
			{
				Top = 0,
				Image = Resources.StandardLookup,
				Height = IMAGE_HEIGHT,
				Width = IMAGE_HEIGHT,
			};

			// Set before the description textbox is built, so that textbox takes its height from
			// this.
			Size = new Size(300, IMAGE_HEIGHT);

			// initialize description textbox
			_descriptionTextBox = new NotSelectableTextbox()
			{
				Top = 2,
				Height = this.Height,
				ReadOnly = true,
				ForeColor = SystemColors.WindowText,
				BackColor = SystemColors.ButtonFace,
			};

			// initialize anchoring and positioning
			SetAnchoring();
			// Positions are computed before the children are added, using the default 300 width.
			SetControlPositions();

			Controls.Add(_valueTextBox);
			Controls.Add(_lookupButton);
			Controls.Add(_descriptionTextBox);

			_valueTextBox.TextChanged += new EventHandler(ValueTextBox_TextChanged);
			_lookupButton.Click += new EventHandler(LookupButton_Click);

			// Only the inner textbox takes focus; the container itself is skipped when tabbing.
			TabStop = false;
		}

		/// <summary>
		/// Initializes the API proxy.
		/// </summary>
		private void InitAvProxy()
		{
			// Any previous proxy is disposed before a new one is built, so changing ObjectCode
			// never leaves two proxies alive.
			if (_avLookup != null)
			{
				_avLookup.Dispose();
				_avLookup = null;
			}

			// A null code leaves no proxy, and any later lookup, validation or description call
			// then fails on the null proxy.
			if (ObjectCode != null)
			{
				_avLookup = new AVLookupProxy(ObjectCode);
			}
		}

		/// <summary>
		/// Sets the anchoring.
		/// </summary>
		/// <remarks>
		/// Changes the anchoring if the description is visible or not.
		/// </remarks>
		private void SetAnchoring()
		{
			AnchorStyles valueStyle = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;  // anchor style of the value textbox
			AnchorStyles buttonStyle = AnchorStyles.Top | AnchorStyles.Bottom; // anchor style of the lookup button

			if (DescriptionVisible)
			{
				// With a description shown, the button stays left-anchored at a fixed spot while
				// the description takes the extra width.
				buttonStyle |= AnchorStyles.Left;
				_descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			}
			else
			{
				// value textbox and display value are exclusively visible to the
				// rest, so let them span the whole width
				valueStyle |= AnchorStyles.Right;
				// Left and Right together stretch the button whenever the control is resized.
				buttonStyle |= AnchorStyles.Right;

				// make sure the description text box is not
				// anchored on any side
				_descriptionTextBox.Anchor = AnchorStyles.None;
			}

			// apply anchoring
			_valueTextBox.Anchor = valueStyle;
			_lookupButton.Anchor = buttonStyle;
		}
		
		/// <summary>
		/// Sets the control positions.
		/// </summary>
		/// <remarks>
		/// Adjusts the width of the lookup textbox if the description is hidden
		/// and positions controls.
		/// </remarks>
		private void SetControlPositions()
		{
			// Without a description, the textbox fills everything except the button's width, which
			// overrides any InputWidth given earlier.
			if (!DescriptionVisible)
			{
				// subtract the button width so
				// the value control does not
				// cover the button
				_valueTextBox.Width = this.Width - _lookupButton.Width;
			}

			// position lookup button
			_lookupButton.Left = _valueTextBox.Right + 1;

			// The gaps are 1 pixel; e.g. a 200-wide textbox puts the button at 201 and the
			// description at 225.
			if (DescriptionVisible)
			{
				// postion label after lookup button
				_descriptionTextBox.Left = _lookupButton.Right + 1;

				// use the remaining control width
				_descriptionTextBox.Width = this.Width - _descriptionTextBox.Left;
			}
		}

		/// <summary>
		/// Marks the contros as changed when the text in the textbox changes.
		/// </summary>
		private void ValueTextBox_TextChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		/// <summary>
		/// Shows the lookup.
		/// </summary>
		private void LookupButton_Click(object sender, EventArgs e)
		{
			ShowLookup();
		}
		
		/// <summary>
		/// Validates the user input.
		/// </summary>
		private bool ValidateInput()
		{
			string value = this.Value;
			// An empty value is always accepted without asking the proxy.
			if (value.Length == 0)
			{
				return true;
			}

			// The proxy may rewrite the value; it is adopted only when valid, with trailing spaces
			// trimmed.
			bool result = _avLookup.Validate(ref value);

			if (result && Value != value)
			{
				this.Value = value.TrimEnd();
			}

			return result;
		}
		
		/// <summary>
		/// Preprocesses key input.
		/// </summary>
		/// <remarks>
		/// Captures the keydown event of the F4 key and shows a lookup.
		/// </remarks>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYDOWN)
			{
				// The current modifier state is combined with the key, so Shift+F4 or Ctrl+F4 does
				// not open the lookup.
				KeyEventArgs ke = new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys);

				if (ke.KeyCode == Keys.F4 && ke.Modifiers == Keys.None)
				{
					ShowLookup();
					// Returning true consumes F4, so child controls never see it.
					return true;
				}
			}

			return base.ProcessKeyPreview(ref m);
		}
		
		/// <summary>
		/// Shows the lookup list.
		/// </summary>
		private void ShowLookup()
		{
			try
			{
				string inputValue = _valueTextBox.Text;
				if (_avLookup.ShowLookup(ref inputValue))
				{
					this.Value = inputValue.TrimEnd();
					// A value picked from the list counts as valid and is not validated again when
					// the field is left.
					_changed = false;
				}

				_valueTextBox.Focus();
				// Raised even when the lookup was cancelled, which refreshes the description
				// either way.
				OnValueChanged(new EventArgs());
			}
			catch (Exception ex)
			{
				DebuggerHelper.ExceptionOccured(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Updates the description control.
		/// </summary>
		private void UpdateDescription()
		{
			if (!DescriptionVisible)
			{
				return;
			}

			string value = this.Value;

			// An empty value clears the description without calling the proxy.
			if (value.Length == 0)
			{
				_descriptionTextBox.Text = "";
				return;
			}

			_descriptionTextBox.Text = _avLookup.GetDescription(value);
		}

		/// <summary>
		/// Disposes <see cref="Lookup"/>.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The proxy is released before the child controls are disposed.
			if (disposing)
			{
				if (_avLookup != null)
				{
					_avLookup.Dispose();
					_avLookup = null;
				}

				if (_valueTextBox != null)
				{
					_valueTextBox.Dispose();
					_valueTextBox = null;
				}

				if (_lookupButton != null)
				{
					_lookupButton.Dispose();
					_lookupButton = null;
				}

				if (_descriptionTextBox != null)
				{
					_descriptionTextBox.Dispose();
					_descriptionTextBox = null;
				}
			}

			base.Dispose(disposing);
		}

		#region Helper classes

		/// <summary>
		/// Clicking the button does not take focus away from the value textbox, so no validation
		/// runs before the lookup opens.
		/// </summary>
		private class NotSelectableButton : Button
		{
			public NotSelectableButton()
				: base()
			{
				// set style to not selectable
				SetStyle(ControlStyles.Selectable, false);
			}
		}

		/// <summary>
		/// The description box can't be tabbed into or focused.
		/// </summary>
		private class NotSelectableTextbox : TextBox
		{
			public NotSelectableTextbox()
				: base()
			{
				// set style to not selectable
				SetStyle(ControlStyles.Selectable, false);
			}
		}

		#endregion
	}
}
