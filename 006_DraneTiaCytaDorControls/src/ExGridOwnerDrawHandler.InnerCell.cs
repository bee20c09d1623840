using DraneTia.CytaDor.Controls.Drawers;
using DraneTia.CytaDor.Controls.Utility;
using EXGRIDLib;
using System;
using System.Globalization;

namespace DraneTia.CytaDor.Controls
{
	public partial class ExGridOwnerDrawHandler
	{
		/// <summary>
		/// Draws one (sub-)cell: its value as text and the formatting that the tags in its cell
		/// data ask for, e.g. "&lt;upline&gt;&lt;show_icon icon_num=2&gt;&lt;indent=1&gt;".
		/// </summary>
		private void DrawInnerCell(CustomGraphics graphics, Grid grid, int columnNumber, int item, System.Drawing.Rectangle target, System.Drawing.Font font)
		{
			object cellValue = grid.Items[item, columnNumber];
			TagSet formatTags = TagSet.Extract(grid.Items.get_CellData(item, columnNumber) as string);

			DrawInnerCellFormatting(graphics, cellValue, target, formatTags);

			// A progress cell holds the percentage the pie shows, not text.
			if (!formatTags.Exists("progress"))
			{
				string text = Convert.ToString(cellValue, CultureInfo.CurrentCulture);
				DrawInnerCellText(graphics, text, target, font, grid, columnNumber, formatTags);
			}
		}
	}
}
