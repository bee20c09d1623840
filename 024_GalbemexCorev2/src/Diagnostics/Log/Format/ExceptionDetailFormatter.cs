/*
 * Turns an exception and its chain of inner exceptions into lines of text. Each exception gets the
 * same five fields, and each deeper exception is indented one more step using the helper's Indent.
 * Any detail that is not an Exception yields null.
 */
using System;
using System.Net;
using System.Text;
using System.Globalization;


namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
	/// <summary>
	/// Formats an exception and its inner exceptions.
	/// </summary>
	internal class ExceptionDetailFormatter : IDetailFormatter
	{
		#region IDetailFormatter

		public string DetailToString(object detail, FormattingHelper helper)
		{
            StringBuilder sb = new StringBuilder(100);
            Exception ex = detail as Exception;

            if (ex != null)
            {
                String padder = String.Empty;
                for (Exception exc = ex; exc != null; exc = exc.InnerException)
                {
                    // In Html mode only the message is HTML-encoded and bolded. Line breaks stay
                    // as \n in both modes, not the helper's NewLine.
                    if (helper.Format == Formatting.Html)
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Message:<B> {0}</B>\n", WebUtility.HtmlEncode(exc.Message), padder);
                    }
                    else
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Message: {0}\n", exc.Message, padder);
                    }
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Type   : {0}\n", exc.GetType().ToString(), padder);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Stack  : {0}\n", exc.StackTrace, padder);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Source : {0}\n", exc.Source, padder);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{1}Target : {0}\n", exc.TargetSite, padder);

                    if (exc.InnerException != null)
                    {
                        sb.Append("------- Inner Exception ------\n");
                        // The padder grows after each level. With a text helper, the outer
                        // exception has no prefix, its inner exception has one tab, and the next
                        // has two. The separator line itself is not padded.
                        padder += helper.Indent;
                    }
                }
                return sb.ToString();
            }
			return null;
		}
			
		#endregion
	}
}
