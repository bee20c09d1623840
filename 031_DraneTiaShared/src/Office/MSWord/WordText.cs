/*
 * Wraps a Word range: text is inserted into it, and its style, font, color, bold and italic are
 * set through late-bound calls. The constructor applies the Normal style before inserting the
 * text. Each setter wraps any failure in WordException, and CleanUp does nothing.
 */
using System;
using DraneTia.Shared.Properties;
using DraneTia.Shared.Com;

namespace DraneTia.Shared.Office.MSWord
{
	public class WordText : IWordSegmentType
	{
		private LateBoundObject _range;

		public WordText(LateBoundObject range, string text)
		{
			if (range == null)
				throw new ArgumentNullException("range");

			if (text == null)
				throw new ArgumentNullException("text");

			_range = range;

			try
			{
				// Normal is applied to the range before the text is inserted after it; a failure
				// in either step becomes WordException.
				SetStyle("normal");
				_range.InvokeMethod("InsertAfter", text);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.ErrorAppendWordText, e);
			}
		}

		public void CleanUp()
		{

		}

		public void SetFont(string fontName, int fontSize, bool bold, bool italic, bool underline)
		{
			try
			{
				LateBoundObject textFont = _range.GetObject("Font");

				textFont.SetProperty("Name", fontName);
				textFont.SetProperty("Size", fontSize);
				textFont.SetProperty("Bold", bold);
				textFont.SetProperty("Italic", italic);
				textFont.SetProperty("Underline", underline);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.ErrorApplyingWordFont, e);
			}
		}

		public void SetStyle(string style)
		{
			if (style == null)
			{
				throw new ArgumentNullException("style");
			}

			object styleValue;

			// Matching ignores case, so "heading1" gives WDStyleHeading1 (-2), which is passed on
			// as an integer. Any other string, such as "Title" or "Heading 1" with a space, is
			// passed to Styles.Item as a style name.
			switch (style.ToUpperInvariant())
			{
				case "NORMAL":
					styleValue = WordStyle.WDStyleNormal;
					break;
				case "HEADING1":
					styleValue = WordStyle.WDStyleHeading1;
					break;
				case "HEADING2":
					styleValue = WordStyle.WDStyleHeading2;
					break;
				case "HEADING3":
					styleValue = WordStyle.WDStyleHeading3;
					break;
				default:
					styleValue = style;
					break;
			}

			try
			{
				LateBoundObject documentStyles = _range.GetObject("Application.ActiveDocument.Styles");
				// The cast turns the enum into a plain int, so Item receives either that number or
				// the unchanged string.
				object docStyle = documentStyles.GetProperty("Item", styleValue is string ? styleValue : (int)styleValue);
				_range.SetProperty("Style", docStyle);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.GeneralWordError, e);
			}
		}

		public void SetColor(int color)
		{
			try
			{
				// The color value goes unchanged to the range's Font.Color.
				LateBoundObject textFont = _range.GetObject("Font");
				textFont.SetProperty("Color", color);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.ErrorApplyingWordColor, e);
			}
		}

		public void SetItalic(bool italic)
		{
			try
			{
				// Italic and bold are set on the range itself, while SetFont goes through its Font
				// object.
				_range.SetProperty("Italic", italic);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.ErrorApplyingWordFont, e);
			}
		}

		public void SetBold(bool bold)
		{
			try
			{
				_range.SetProperty("Bold", bold);
			}
			catch (Exception e)
			{
				throw new WordException(Resources.ErrorApplyingWordFont, e);
			}
		}
	}
}
