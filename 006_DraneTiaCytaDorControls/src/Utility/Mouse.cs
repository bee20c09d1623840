using System.Windows.Forms;
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Utility
{
	internal class Mouse
	{
		/// <summary>
		/// Retrieves a value indicating whether the mouse cursor is within the bounds of the given control.
		/// </summary>
		/// <param name="control">The control to test against.</param>
		/// <param name="checkParent">Indicates whether or not to take the parent control into account.</param>
		/// <returns></returns>
		public static bool IsControlHit(Control control, bool checkParent)
		{
			// A hidden control is never hit, even when the cursor is over where it would be.
			if (!control.Visible)
			{
				return false;
			}

			// get the location of the control 
			Point point = control.PointToScreen(new Point(0, 0));

			// get the point of the cursor 
			Point cursorPoint = Cursor.Position;

			// determine if the cursor is inside the control 
			bool result = (cursorPoint.X >= point.X) &&
				(cursorPoint.X < point.X + control.Width) &&
				(cursorPoint.Y >= point.Y) &&
				(cursorPoint.Y < point.Y + control.Height);

			// With checkParent, the cursor must also lie inside every visible ancestor, so a
			// clipped part of a child does not count.
			if (result && checkParent && (control.Parent != null))
			{
				return IsControlHit(control.Parent, true);
			}
			else
			{
				return result;
			}
		}
	}
}
