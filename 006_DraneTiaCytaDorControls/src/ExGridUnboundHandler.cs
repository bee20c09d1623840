using EXGRIDLib;
using System;
using System.Globalization;
using System.Reflection;

namespace DraneTia.CytaDor.Controls
{
	/// <summary>
	/// Handles reading of values from the parent control and
	/// assigning owner draw handlers based on the cell content.
	/// </summary>
	public class ExGridUnboundHandler : IUnboundHandler
	{
		private Object _handler;
		private ExGridOwnerDrawHandler _OwnerDrawHandler;

		/// <summary>
		/// Initializes a new instance of the ExGridUnboundHandler class.
		/// </summary>
		/// <param name="formatHelper">The grid format helper to display in cells.</param>
		public ExGridUnboundHandler(ExGridFormatHelper formatHelper)
		{
            _OwnerDrawHandler = new ExGridOwnerDrawHandler(formatHelper);

		}

		/// <summary>
		/// Gets or sets the control that contains the content to be displayed
		/// in the grid.
		/// </summary>
		public Object Handler
		{
			get { return _handler; }
			set { _handler = value; }
		}

		/// <summary>
		/// Reads an item within the grid.
		/// </summary>
		/// <param name="Index">Index of the cell to read in the grid.</param>
		/// <param name="Source">Reference to the grid calling the method.</param>
		/// <param name="ItemHandle">Identifier representing the row in the grid.</param>
		public void ReadItem(int Index, object Source, int ItemHandle)
		{
			if (Source == null)
			{
				throw new ArgumentNullException("Source");
			}
			object[] val = new object[3];
			val[0] = Index;
			val[1] = Source;
			val[2] = ItemHandle;
			// The handler is called late-bound, so it must expose a public read_item that accepts
			// the index, the grid and the item handle. A null Handler throws here.
			_handler.GetType().InvokeMember("read_item", BindingFlags.InvokeMethod, null, _handler, val, CultureInfo.InvariantCulture);

			var grid = (Grid)Source;
			// Every column of the row just read gets the shared owner-draw handler, so all of its
			// cells are painted by ExGridOwnerDrawHandler.
			for (int i = 0; i < grid.Columns.Count; i++)
			{
				grid.Items.set_CellOwnerDraw(ItemHandle, i,_OwnerDrawHandler);
			}
		}

		/// <summary>
		/// Returns the number of items in the grid.
		/// </summary>
		/// <param name="Source">Reference to the grid calling the method.</param>
		public int get_ItemsCount(object Source)
		{
			// The handler's get_item_count must return a boxed int, otherwise the cast throws.
			return (int)_handler.GetType().InvokeMember("get_item_count", BindingFlags.InvokeMethod, null, _handler, null, CultureInfo.InvariantCulture);
		}
	}

}
