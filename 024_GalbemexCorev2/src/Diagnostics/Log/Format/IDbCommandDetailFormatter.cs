/*
 * Formats a database command as a "Query:" line with its command text. When the command has
 * parameters, a "Params:" line of name=value pairs follows. Any other detail yields null.
 */
using System.Text;
using System.Data;
using System.Globalization;

namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
    internal class IDbCommandDetailFormatter : IDetailFormatter
    {
        #region IDetailFormatter Members

        public string DetailToString(object detail, FormattingHelper helper)
        {
            StringBuilder sb = new StringBuilder(100);
            IDbCommand command = detail as IDbCommand;
            if (command != null)
            {
                StringBuilder sbp = new StringBuilder(50);
                if (command.Parameters != null)
                {
                    foreach (IDataParameter param in command.Parameters)
                    {
                        // Each pair ends with a space. For example, parameters @id=5 and @name=x
                        // give "Params: @id=5 @name=x \n", with a trailing space before the
                        // newline.
                        sbp.AppendFormat(CultureInfo.InvariantCulture, "{0}={1} ", param.ParameterName, param.Value);
                    }
                }
                sb.AppendFormat(CultureInfo.InvariantCulture, "Query: {0}\n", command.CommandText);
                if (sbp.Length > 0)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "Params: {0}\n", sbp.ToString());
                }

                return sb.ToString();
            }
            return null;
        }

        #endregion
    }
}
