/*
 * Watches its parent's mouse events to detect a left-button drag gesture. It asks DragStart
 * subscribers whether to drag and with what data, then starts drag-and-drop on the parent. A press
 * records a small region around the pointer, a move outside it triggers the drag once, and a
 * release cancels the pending gesture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Utility
{
	internal class DragHelper : System.Windows.Forms.Control
	{
		private Rectangle _dragRegion;
		private Point _dragStartPoint;

		public event EventHandler<DragStartEventArgs> DragStart;

		public DragHelper()
			: base()
		{
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (this.Parent != null)
			{
				this.Parent.MouseDown += new MouseEventHandler(Parent_MouseDown);
				this.Parent.MouseMove += new MouseEventHandler(Parent_MouseMove);
				this.Parent.MouseUp += new MouseEventHandler(Parent_MouseUp);
			}
		}

		protected virtual void OnStartDrag(DragStartEventArgs e)
		{
			if (DragStart != null)
			{
				DragStart(this, e);
			}
		}

		void Parent_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			_dragStartPoint = e.Location;

			// The region is DragSize centred on the press point; with a 4×4 size and a press at
			// (10,10) it covers x and y 8 to 11, so a move to (12,10) starts the drag.
			_dragRegion = new Rectangle(
				new Point(e.X - (SystemInformation.DragSize.Width / 2), e.Y - (SystemInformation.DragSize.Height / 2)),
				SystemInformation.DragSize);
		}

		void Parent_MouseMove(object sender, MouseEventArgs e)
		{
			// Rectangle.Empty marks that no left press is pending, so moves without a press are
			// ignored.
			if (_dragRegion == Rectangle.Empty)
			{
				return;
			}

			if (!_dragRegion.Contains(e.Location))
			{
				// Start the drag!
				StartDrag();
				// Clearing the region after starting means one press produces at most one
				// DragStart.
				_dragRegion = Rectangle.Empty;
			}
		}

		private void StartDrag()
		{
			// Can this drag be started?  See if the user cancels.
			DragStartEventArgs e = new DragStartEventArgs(false, _dragStartPoint);
			OnStartDrag(e);
			// A drag starts only if no handler cancelled and one supplied Data; DragDropEffects
			// stays None unless a handler sets it.
			if (e.Cancel || (e.Data == null))
			{
				return;
			}

			// Start the drag
			this.Parent.DoDragDrop(e.Data, e.DragDropEffects);
		}

		void Parent_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			// Cancel the drag process
			_dragRegion = Rectangle.Empty;
		}
	}

	public class DragStartEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Point _dragStartLocation;
		private object _data;
		private DragDropEffects _dragDropEffects;

		public DragStartEventArgs()
			: base()
		{
		}

		public DragStartEventArgs(bool cancel, Point dragStartLocation)
			: base(cancel)
		{
			_dragStartLocation = dragStartLocation;
		}

		public Point DragStartLocation
		{
			get { return _dragStartLocation; }
			set { _dragStartLocation = value; }
		}

		public object Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public DragDropEffects DragDropEffects
		{
			get { return _dragDropEffects; }
			set { _dragDropEffects = value; }
		}
	}
}
