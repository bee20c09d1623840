using DraneTia.CytaDor.Controls.Drawers;
using DraneTia.CytaDor.Controls.Utility;
using EXGRIDLib;
using System;
using System.Globalization;

namespace DraneTia.CytaDor.Controls
{
	/// <summary>
	/// ExGridOwnerDrawHandler handles the drawing of cells.
	/// </summary>
	public partial class ExGridOwnerDrawHandler : IOwnerDrawHandler
	{
		private readonly System.Drawing.Color _undeterminedColor1 = System.Drawing.Color.Yellow;
		private readonly System.Drawing.Color _undeterminedColor2 = System.Drawing.Color.Gold;
		private readonly System.Drawing.Color _notApplicableColor1 = System.Drawing.Color.White;
		private readonly System.Drawing.Color _notApplicableColor2 = System.Drawing.Color.Gray;
		private readonly System.Drawing.Color _correctColor1 = System.Drawing.Color.Chartreuse;
		private readonly System.Drawing.Color _correctColor2 = System.Drawing.Color.DeepSkyBlue;
		private readonly System.Drawing.Color _incorrectColor1 = System.Drawing.Color.White;
		private readonly System.Drawing.Color _incorrectColor2 = System.Drawing.Color.Red;

		private ILineDrawer _lineDrawer;
		private IPieDrawer _pieDrawer;
		private IIconDrawer _iconDrawer;
		private IStringDrawer _stringDrawer;
		private IExGridFormatHelper _formatHelper;
		private System.Drawing.Color _foreColor;
		private System.Drawing.Color _gridForeColor;
		private System.Drawing.Color _gridBackColor;

		/// <summary>
		/// Initializes a new instance of the ExGridOwnerDrawHandler class.
		/// </summary>
		public ExGridOwnerDrawHandler()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ExGridOwnerDrawHandler class
		/// with the specified grid format helper.
		/// </summary>
		/// <param name="formatHelper">The grid format helper to use.</param>
		public ExGridOwnerDrawHandler(IExGridFormatHelper formatHelper)
			: this(formatHelper, new LineDrawer(), new PieDrawer(), new IconDrawer(), new StringDrawer())
		{
		}

		/// <summary>
		/// Initializes a new instance of the ExGridOwnerDrawHandler class
		/// with the specified grid format helper and drawers.
		/// </summary>
		/// <param name="formatHelper">The grid format helper to use.</param>
		/// <param name="lineDrawer">The line drawer to use.</param>
		/// <param name="pieDrawer">The pie drawer to use.</param>
		/// <param name="iconDrawer">The icon drawer to use.</param>
		/// <param name="stringDrawer">The string drawer to use.</param>
		public ExGridOwnerDrawHandler(IExGridFormatHelper formatHelper, ILineDrawer lineDrawer, IPieDrawer pieDrawer, IIconDrawer iconDrawer, IStringDrawer stringDrawer)
		{
			// Every collaborator is required, because DrawCell and its helpers call them without
			// null checks.
			if (formatHelper == null)
			{
				throw new ArgumentNullException("formatHelper");
			}
			if (lineDrawer == null)
			{
				throw new ArgumentNullException("lineDrawer");
			}
			if (pieDrawer == null)
			{
				throw new ArgumentNullException("pieDrawer");
			}
			if (iconDrawer == null)
			{
				throw new ArgumentNullException("iconDrawer");
			}
			if (stringDrawer == null)
			{
				throw new ArgumentNullException("stringDrawer");
			}
			this._formatHelper = formatHelper;
			this._lineDrawer = lineDrawer;
			this._pieDrawer = pieDrawer;
			this._iconDrawer = iconDrawer;
			this._stringDrawer = stringDrawer;
		}

		/// <summary>
		/// Triggers the drawing of a cell.
		/// </summary>
		/// <param name="hDC">reference to cell's device context.</param>
		/// <param name="left">Left border of cell.</param>
		/// <param name="top">Top border of cell.</param>
		/// <param name="right">Right border of cell.</param>
		/// <param name="bottom">Bottom border of cell.</param>
		/// <param name="Item">Row within the grid where the cell is located.</param>
		/// <param name="Column">Column within the grid where the cell is located.</param>
		/// <param name="Source">Reference to the control calling this method.</param>
		public void DrawCell(int hDC, int left, int top, int right, int bottom, int Item, int Column, object Source)
		{
			if (Source == null)
			{
				throw new ArgumentNullException("Source");
			}
			var grid = (Grid)Source;
			var column = grid.Columns[Column];
			// The grid colors are OLE colors with no alpha byte, so they are translated to opaque
			// colors with their red and blue bytes in the right order.
			_gridForeColor = System.Drawing.ColorTranslator.FromOle((int)grid.ForeColor);
			_gridBackColor = System.Drawing.ColorTranslator.FromOle((int)grid.BackColor);
			// Selected rows use the grid's selection text color; the lines, text and icons then
			// draw in _foreColor.
			_foreColor = grid.Items.get_SelectItem(Item) ? System.Drawing.ColorTranslator.FromOle((int)grid.SelForeColor) : _gridForeColor;

			var target = new System.Drawing.Rectangle(left, top, right - left, bottom - top);
			IntPtr hdc = new IntPtr(hDC);
			using (var graphics = new CustomGraphics(hdc))
			{
				// Cells outside the area being repainted are skipped before any drawing setup.
				if (!CellIsWithinRepaintArea(graphics, target))
				{
					return;
				}
				graphics.Setup(target);

				using (var font = GetFontFromHdc(hdc))
				{
					if (column.FormatLevel.Length == 0)
					{
						// The rectangle starts at 0,0 because Setup moves the origin to the cell.
						var ownerDrawTarget = new System.Drawing.Rectangle(0, 0, right - left, bottom - top);
						DrawInnerCell(graphics, grid, Column, Item, ownerDrawTarget, font);
					}
					else
					{
						// A grouped cell draws several columns side by side within one cell.
						string[] columns = GetGroupColumns(column);
						if (columns != null)
						{
							// Integer division leaves the remainder unused, for example a width of
							// 100 split over 3 columns gives 33 each and leaves 1 pixel blank at
							// the right.
							var columnWidth = (right - left) / columns.Length;
							var currentLeft = left;
							foreach (string c in columns)
							{
								// Each entry must be a column index as invariant digits, otherwise
								// int.Parse throws and the rest of the cell is not drawn.
								int currentColumn = int.Parse(c, CultureInfo.InvariantCulture);
								var ownerDrawTarget = new System.Drawing.Rectangle(0, 0, columnWidth, bottom - top);
								DrawInnerCell(graphics, grid, currentColumn, Item, ownerDrawTarget, font);
								currentLeft += columnWidth;
								// The origin shifts right by one sub-column, so each sub-cell can
								// again be drawn from x = 0.
								TranslateTransform(graphics, columnWidth, 0);
							}
						}
					}
				}
			}
		}

		//obtains the names of the group columns that are to be represented in a grouped cell.
		private static string[] GetGroupColumns(Column column)
		{
			var formatParts = column.FormatLevel.Split('/');
			// FormatLevel must contain exactly one '/'; any other form draws nothing in the cell.
			if (formatParts.GetLength(0) != 2)
			{
				return null;
			}
			// The first and last character of the second part are dropped before splitting, for
			// example "a/(1,2)" gives "1" and "2".
			return formatParts[1].Substring(1, formatParts[1].Length - 2).Split(',');
		}

		/// <summary>
		/// Triggers the drawing of a cell's background.
		/// </summary>
		/// <param name="hDC">reference to cell's device context.</param>
		/// <param name="Options">the Options track within the cell value definition.</param>
		/// <param name="left">Left border of cell.</param>
		/// <param name="top">Top border of cell.</param>
		/// <param name="right">Right border of cell.</param>
		/// <param name="bottom">Bottom border of cell.</param>
		/// <param name="Item">Row within the grid where the cell is located.</param>
		/// <param name="Column">Column within the grid where the cell is located.</param>
		/// <param name="Source">Reference to the control calling this method.</param>
		public void DrawCellBk(int hDC, ref object Options, int left, int top, int right, int bottom, int Item, int Column, object Source)
		{
		}

		private void DrawInnerCellFormatting(CustomGraphics graphics, object cellValue, System.Drawing.Rectangle target, TagSet formatTags)
		{
			if (formatTags.Exists("upline"))
			{
				_lineDrawer.DrawCellUpline(graphics, target, _foreColor);
			}
			if (formatTags.Exists("double_downline"))
			{
				_lineDrawer.DrawCellDoubleDownline(graphics, target, _foreColor);
			}
			if (formatTags.Exists("border_bottom"))
			{
				_lineDrawer.DrawCellBorderBottom(graphics, target, _foreColor);
			}
			Tag marginBottom;
			if (formatTags.TryGetTag("margin_bottom", out marginBottom))
			{
				var margin = marginBottom.GetAttribute(0);
				_lineDrawer.DrawCellMarginBottom(graphics, target, margin, _gridBackColor);
			}
			Tag progress = null;
			if (formatTags.TryGetTag("progress", out progress))
			{
				DrawCellProgress(graphics, progress, target, cellValue);
			}
			Tag showIcon;
			if (formatTags.TryGetTag("show_icon", out showIcon))
			{
				DrawCellIcon(graphics, showIcon, target, formatTags);
			}
		}

		private void DrawCellProgress(CustomGraphics graphics, Tag progressTag, System.Drawing.Rectangle target, object cellValue)
		{
			// A progress tag with attributes draws the split pie from its checks_* values; a bare
			// tag colors the whole pie from the cell value.
			bool newStyle = progressTag.Attributes.Count > 0;
			if (newStyle)
			{
				DrawCellProgressNewStyle(graphics, progressTag, target);
			}
			if (!newStyle)
			{
				DrawCellProgressOldStyle(graphics, target, cellValue);
			}
		}

		private void DrawCellProgressOldStyle(CustomGraphics graphics, System.Drawing.Rectangle target, object cellValue)
		{
			var result = 0;
			try
			{
				// Only a boxed int unboxes here. A null value gives 0, and any other type, even
				// long or double, falls back to 0 and draws the "incorrect" colors.
				result = (int)(cellValue ?? 0);
			}
			catch (InvalidCastException)
			{ }
			// 100 means correct, 0 incorrect and -2 not applicable; every other value is drawn as
			// undetermined.
			if (result == 100)
			{
				_pieDrawer.DrawPieBack(graphics, target, _correctColor1, _correctColor2);
			}
			else if (result == 0)
			{
				_pieDrawer.DrawPieBack(graphics, target, _incorrectColor1, _incorrectColor2);
			}
			else if (result == -2)
			{
				_pieDrawer.DrawPieBack(graphics, target, _notApplicableColor1, _notApplicableColor2);
			}
			else
			{
				_pieDrawer.DrawPieBack(graphics, target, _undeterminedColor1, _undeterminedColor2);
			}
		}

		private void DrawCellProgressNewStyle(CustomGraphics graphics, Tag progress, System.Drawing.Rectangle target)
		{
			var values = new[]{
				progress.GetAttribute("checks_correct", 0),
				progress.GetAttribute("checks_unknown", 0),
				progress.GetAttribute("checks_notapplicable", 0),
				100 - (progress.GetAttribute("checks_correct", 0) + 
					progress.GetAttribute("checks_unknown", 0) + 
					progress.GetAttribute("checks_notapplicable", 0))
			};
			var colors1 = new[] { _correctColor1, _undeterminedColor1, _notApplicableColor1, _incorrectColor1 };
			var colors2 = new[] { _correctColor2, _undeterminedColor2, _notApplicableColor2, _incorrectColor2 };
			var last = 0.0f;
			for (var i = 0; i < 4; ++i)
			{
				// Zero or negative slices are skipped, and each drawn slice starts where the
				// previous one ended, using the value DrawPiePart returns.
				if (values[i] > 0)
				{
					last = _pieDrawer.DrawPiePart(graphics, last, values[i], target, colors1[i], colors2[i]);
				}
			}
		}

		private void DrawCellIcon(CustomGraphics graphics, Tag iconTag, System.Drawing.Rectangle target, TagSet formatTags)
		{
			int iconNumber = iconTag.GetAttribute("icon_num", 1);
			var indentation = 0;
			var paddingBottom = 0;
			VerticalAlignment verticalAlignment = VerticalAlignment.Center;
			Tag indent;
			if (formatTags.TryGetTag("indent", out indent))
			{
				indentation = indent.GetAttribute(indentation);
			}
			Tag valign;
			if (formatTags.TryGetTag("valign", out valign))
			{
				verticalAlignment = GetVerticalAlignment(valign.GetAttribute(verticalAlignment.ToString()));
			}
			Tag size;
			if (formatTags.TryGetTag("size", out size))
			{
				paddingBottom = size.GetAttribute(paddingBottom);
			}
			// icon_num counts from 1 and defaults to the first icon; a number outside the list
			// throws.
			var icon = _formatHelper.Icons[--iconNumber];
			_iconDrawer.Draw(graphics, icon, target, verticalAlignment, indentation, paddingBottom);
		}

		private void DrawInnerCellText(CustomGraphics graphics, string text, System.Drawing.Rectangle target, System.Drawing.Font font, Grid grid, int columnNumber, TagSet formatTags)
		{
			var column = grid.Columns[columnNumber];

			var indentation = 0;
			var paddingBottom = 0;
			VerticalAlignment verticalAlignment = VerticalAlignment.Center;
			Tag valign;
			if (formatTags.TryGetTag("valign", out valign))
			{
				verticalAlignment = GetVerticalAlignment(valign.GetAttribute(verticalAlignment.ToString()));
			}
			Tag indent;
			if (formatTags.TryGetTag("indent", out indent))
			{
				// When the cell also shows an icon, the text is indented one step further than the
				// indent tag asks, so it clears the icon.
				indentation = indent.GetAttribute(indentation) + 1;
				if (!formatTags.Exists("show_icon"))
				{
					indentation--;
				}
			}
			if (indentation != 0)
			{
				// Indented text loses its leading spaces so that space padding does not add to the
				// indentation.
				text = text.TrimStart(' ');
			}

			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			using (var stringFormat = new System.Drawing.StringFormat())
			{
				stringFormat.FormatFlags = System.Drawing.StringFormatFlags.LineLimit | System.Drawing.StringFormatFlags.NoWrap;
				switch (verticalAlignment)
				{
					case VerticalAlignment.Top:
						stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
						// The vertical alignment sets paddingBottom here, so a size tag does not
						// affect text, only icons.
						paddingBottom = 2;
						break;
					case VerticalAlignment.Bottom:
						stringFormat.LineAlignment = System.Drawing.StringAlignment.Far;
						paddingBottom = -2;
						break;
					default:
					case VerticalAlignment.Center:
						stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
						paddingBottom = 0;
						break;
				}
				stringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
				switch (column.Alignment)
				{
					case AlignmentEnum.LeftAlignment:
						stringFormat.Alignment = System.Drawing.StringAlignment.Near;
						break;
					case AlignmentEnum.RightAlignment:
						stringFormat.Alignment = System.Drawing.StringAlignment.Far;
						// Leading spaces are removed because they would not move right-aligned
						// text.
						text = text.TrimStart(' ');
						break;
					case AlignmentEnum.CenterAlignment:
						stringFormat.Alignment = System.Drawing.StringAlignment.Center;
						break;
				}
				_stringDrawer.Draw(graphics, text, font, target, indentation, paddingBottom, verticalAlignment, stringFormat, _foreColor);
			}
		}

		private static bool CellIsWithinRepaintArea(CustomGraphics graphics, System.Drawing.Rectangle target)
		{
			return graphics.IntersectsWith(target);
		}

		private static void TranslateTransform(CustomGraphics graphics, float dx, float dy)
		{
			graphics.TranslateTransform(dx, dy);
		}

		private static System.Drawing.Font GetFontFromHdc(IntPtr hdc)
		{
			System.Drawing.Font font = null;
			try
			{
				font = System.Drawing.Font.FromHdc(hdc);
			}
			catch (ArgumentException)
			{
				// Used when no font can be read from the device context. The caller disposes
				// whichever font is returned.
				font = new System.Drawing.Font("Segoe UI", 9);
			}
			return font;
		}

		private static VerticalAlignment GetVerticalAlignment(string vAlign)
		{
			// Matching is case-sensitive, and any unknown value centers the content.
			switch (vAlign)
			{
				case "bottom":
					return VerticalAlignment.Bottom;
				case "top":
					return VerticalAlignment.Top;
				case "center":
				default:
					return VerticalAlignment.Center;
			}
		}
	}
}
