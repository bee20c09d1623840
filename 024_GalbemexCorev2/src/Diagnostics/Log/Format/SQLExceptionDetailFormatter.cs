/*
 * Renders a SqlException as labelled lines of message, number, line, type, source, stack and
 * target site, and returns null for any other object so the caller can fall back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Text;


namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
    class SQLExceptionDetailFormatter : IDetailFormatter
    {
        #region IDetailFormatter Members

        public string DetailToString(object detail, FormattingHelper helper)
        {

            StringBuilder builder = new StringBuilder(100);
            SqlException sqlException = detail as SqlException;
            if (sqlException != null)
            {
                // In Html format only the message is HTML-encoded and the first line is wrapped in
                // bold; the other fields are written the same way in every format.
                if (helper.Format == Formatting.Html)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "Message: <B>{0} Number: {1} Line: {2}</B>\n", WebUtility.HtmlEncode(sqlException.Message), sqlException.Number, sqlException.LineNumber);
                }
                else
                {
                    // Each line ends with a bare '\n'. Through LogFormatter's {detail} or
                    // {exception}, FormatString turns each one into the helper's newline plus the
                    // current padding.
                    builder.AppendFormat(CultureInfo.InvariantCulture, "Message: {0} Number: {1} Line: {2}\n", sqlException.Message, sqlException.Number, sqlException.LineNumber);
                }

                builder.AppendFormat(CultureInfo.InvariantCulture, "Type   : {0}\n", sqlException.GetType().ToString());
                builder.AppendFormat(CultureInfo.InvariantCulture, "Source : {0}\n", sqlException.Source);
                builder.AppendFormat(CultureInfo.InvariantCulture, "Stack  : {0}\n", sqlException.StackTrace);
                builder.AppendFormat(CultureInfo.InvariantCulture, "Target : {0}\n", sqlException.TargetSite);
                return builder.ToString();
            }
            else
                return null;

        }

        #endregion
    }
}
