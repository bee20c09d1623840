/*
 * Holds the spacing tokens a detail formatter uses, chosen once from the Formatting value. Html
 * gets HTML entities and <br>; any other value gets a plain space, a tab and CRLF.
 */
using System;

namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
	public class FormattingHelper
	{
		#region Constant
		private const String HTML_SPACE   = "&nbsp;";
		private const String HTML_NEW_LINE= "<br>";
		private const String HTML_INDENT  = "&nbsp;&nbsp;&nbsp;";

		private const String TEXT_SPACE   = " ";
		private const String TEXT_NEW_LINE= "\r\n";
		private const String TEXT_INDENT  = "\t";
		#endregion

		/// <summary>
		/// The constructor leaves Padder null, and it changes only through its setter.
		/// </summary>
		private String m_padder;
		private String m_space;
		private String m_indent;
		private String m_newline;
		private Formatting m_format;

		public FormattingHelper(Formatting value)
		{
			m_format = value;
			if(value == Formatting.Html)
			{
				m_space		= HTML_SPACE;
				m_indent	= HTML_INDENT;
				m_newline	= HTML_NEW_LINE;
			}
			else
			{
				m_space     = TEXT_SPACE;
				m_indent    = TEXT_INDENT;
				m_newline   = TEXT_NEW_LINE;
			}
		}

		public String Padder
		{
			get { return m_padder; }
			set { m_padder = value; }
		}
		public String Indent
		{
			get { return m_indent; }
			set { m_indent = value; }
		}
		public String NewLine
		{
			get { return m_newline; }
			set { m_newline = value; }
		}
		public String Space
		{
			get { return m_space; }
			set { m_space = value; }
		}
		/// <summary>
		/// Setting Format after construction does not swap the space, indent or newline tokens
		/// already chosen.
		/// </summary>
		public Formatting Format
		{
			get { return m_format; }
			set { m_format = value; }
		}

	}
}
