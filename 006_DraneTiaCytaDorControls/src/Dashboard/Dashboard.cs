/*
 * Lays out dashboard groups in a focusable, auto-scrolling flow panel that can be scrolled by
 * keyboard. OnPreviewKeyDown marks keys as input so that OnKeyDown receives them; navigation keys
 * move the scroll bars and are marked handled, and every other key is passed on through
 * DashboardKeyDown. AddGroup returns a group's content panel, into which AddControl places charts
 * or other controls.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	/// <summary>
	/// Provides scrolling panel control
	/// </summary>
	public class Dashboard : FlowLayoutPanel
	{
		public event EventHandler DashboardKeyDown;

		public Dashboard()
		{
			Dock = DockStyle.Fill;
			BackColor = Color.Transparent;
			Padding = new Padding(0);
			AutoScroll = true;
			TabStop = true;

			// Lets the panel take focus, which it needs before it receives key events.
			SetStyle(ControlStyles.Selectable, true);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");

			switch (e.KeyCode)
			{
				case Keys.PageDown:
					ScrollDown(true);
					e.Handled = true;
					break;
				case Keys.PageUp:
					ScrollUp(true);
					e.Handled = true;
					break;
				case Keys.Down:
					ScrollDown(false);
					e.Handled = true;
					break;
				case Keys.Up:
					ScrollUp(false);
					e.Handled = true;
					break;
				case Keys.Left:
					ScrollLeft();
					e.Handled = true;
					break;
				case Keys.Right:
					ScrollRight();
					e.Handled = true;
					break;
				case Keys.Home:
					ScrollTop();
					e.Handled = true;
					break;
				case Keys.End:
					ScrollBottom();
					e.Handled = true;
					break;
				default:
				// Only keys that do not scroll reach subscribers; base.OnKeyDown still runs for
				// every key.
				if (DashboardKeyDown != null)
					DashboardKeyDown(this, e);
					break;
			}
			base.OnKeyDown(e);
		}

		void ScrollTop()
		{
			VerticalScroll.Value = VerticalScroll.Minimum;
			PerformLayout();
		}

		void ScrollUp(bool isLargeChange)
		{
			// Page keys move by LargeChange and arrows by three SmallChanges; with SmallChange 5,
			// Value 10 and Minimum 0, 10 - 15 is not above 0, so Value clamps to 0 instead of
			// going below the range.
			int n = isLargeChange ? VerticalScroll.LargeChange : VerticalScroll.SmallChange * 3;

			if ((VerticalScroll.Value - n) > VerticalScroll.Minimum)
			{
				VerticalScroll.Value -= n;
			}
			else
			{
				VerticalScroll.Value = VerticalScroll.Minimum;
			}
			PerformLayout();
		}

		void ScrollLeft()
		{
			int n = HorizontalScroll.SmallChange;
		 
			if ((HorizontalScroll.Value - n) > HorizontalScroll.Minimum)
			{
				HorizontalScroll.Value -= n;
			}
			else
			{
				HorizontalScroll.Value = HorizontalScroll.Minimum;
			}
			PerformLayout();
		}

		void ScrollBottom()
		{
			VerticalScroll.Value = VerticalScroll.Maximum;
			PerformLayout();
		}

		void ScrollDown(bool isLargeChange)
		{
			int n = isLargeChange ? VerticalScroll.LargeChange : VerticalScroll.SmallChange * 3;
		 
			// Clamps to Maximum in the same way that ScrollUp clamps to Minimum.
			if ((VerticalScroll.Value + n) < VerticalScroll.Maximum)
			{
				VerticalScroll.Value += n;
			}
			else
			{
				VerticalScroll.Value = VerticalScroll.Maximum;
			}
			PerformLayout();
		}

		void ScrollRight()
		{
			int n = HorizontalScroll.SmallChange;
		 
			if ((HorizontalScroll.Value + n) < HorizontalScroll.Maximum)
			{
				HorizontalScroll.Value += n;
			}
			else
			{
				HorizontalScroll.Value = HorizontalScroll.Maximum;
			}
			PerformLayout();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");

			// Every key except Tab is marked as input so that arrow, page and navigation keys reach OnKeyDown
			// instead of moving focus.
			e.IsInputKey = e.KeyCode != Keys.Tab;
			base.OnPreviewKeyDown(e);
		}

		/// <summary>
		/// Adds a group defined as DashPanel
		/// </summary>
		public Panel AddGroup(string title, string toolTip, int width, int height)
		{
			// The group keeps the width and height passed in, and the flow layout places it after
			// the groups added earlier.
			var panel = new DashPanel(title, toolTip, width, height);
			Controls.Add(panel);
			return panel.ContentPanel;
		}

		public void AddControl(Control group, Control control)
		{
			// Only the group is checked; the control is passed to Controls.Add as given.
			if (group == null) throw new ArgumentNullException("group");

			group.Controls.Add(control);
		}

	}
}
