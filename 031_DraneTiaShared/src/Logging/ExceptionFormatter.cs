using System;
using System.Text;
using DraneTia.Shared.Utility.Threading;
using System.Reflection;
using System.Globalization;
using DraneTia.Shared.Properties;

namespace DraneTia.Shared.Logging
{
    /// <summary>
    /// Helper class that allows the formatting of exceptions for logging messagepurposes.
    /// </summary>
    public static class ExceptionFormatter
    {
        /// <summary>
        /// Read once when the type initialises, so a changed setting takes effect only after a
        /// restart. A name that Enum.Parse does not recognise throws here, and that surfaces on
        /// first use of the class.
        /// </summary>
        private static readonly ExceptionDetails _exceptionDetails = GetExceptionDetails();

        private static ExceptionDetails GetExceptionDetails()
        {
            string details = Settings.Default.ExceptionDetails;
            // An empty or missing setting falls back to Minimal.
            if (string.IsNullOrEmpty(details))
            {
                return ExceptionDetails.Minimal;
            }
            else
            {
                return (ExceptionDetails)Enum.Parse(typeof(ExceptionDetails), details);
            }
        }

        /// <summary>
        /// Converts an Exception to a string for log messages.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        /// <returns>The string representation of <paramref name="ex"/>.</returns>
        /// <remarks>
        /// The ExceptionDetails application setting is used to determine the contents
        /// of the exception string.
        /// </remarks>
        public static string FormatException(Exception ex)
        {
            return FormatException(ex, _exceptionDetails);
        }

        /// <summary>
        /// Converts an Exception to a string for log messages.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        /// <param name="exceptionDetails">Specifies the contents of the formatted exception.</param>
        /// <returns>The string representation of <paramref name="ex"/>.</returns>
        public static string FormatException(Exception ex, ExceptionDetails exceptionDetails)
        {
            Exception logException = GetLogException(ex);

            // format detailed exception log info
            return FormatLogException(logException, exceptionDetails);
        }

        /// <summary>
        /// Unwraps wrapper exceptions so the log starts at the exception that carries the real
        /// message. It stops at the first exception that is not a wrapper or has no inner
        /// exception.
        /// </summary>
        private static Exception GetLogException(Exception ex)
        {
            Exception logException = ex;
            while (IsRethrow(logException))
            {
                logException = logException.InnerException;
            }
            return logException;
        }

        private static string FormatLogException(Exception logException, ExceptionDetails exceptionDetails)
        {
            //      <exception message>
            //      <exception type> at <method> 
            //          Caused by: <exception type> at <method> ...
            //      <call stack or exception details>

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(logException.Message);
            sb.Append('\t').AppendLine(logException.GetType().FullName);
            sb.Append('\t').AppendFormat(CultureInfo.CurrentCulture, "at {0}", GetExceptionSource(logException)).AppendLine();

            AppendInnerExceptions(logException, sb);
            AppendCallInfo(logException, sb, exceptionDetails);
            return sb.ToString();
        }

        /// <summary>
        /// These two types only wrap a failure raised on another thread or through reflection. They
        /// are skipped only when they actually hold an inner exception.
        /// </summary>
        private static bool IsRethrow(Exception ex)
        {
            return (ex.InnerException != null) &&
                   ((ex is ThreadingException) ||
                    (ex is TargetInvocationException));
        }

        private static void AppendInnerExceptions(Exception logException, StringBuilder sb)
        {
            // Each deeper cause is indented two more spaces, so the third cause gets "\t\t"
            // followed by four spaces.
            int indent = 0;
            Exception inner = logException.InnerException;
            if (inner != null)
            {
                sb.Append("\t\t").AppendLine(DraneTia.Shared.Properties.Resources.LogExceptionCausedBy);
                while (inner != null)
                {
                    sb.Append("\t\t");
                    for (int i = 0; i < indent; i++)
                    {
                        sb.Append("  ");
                    }
                    sb.Append(inner.GetType().FullName);
                    sb.AppendFormat(CultureInfo.CurrentCulture," at {0}", GetExceptionSource(inner));
                    // The message is flattened to one line so each cause stays on its own line.
                    // For example, "a\r\nb\tc" becomes "a|b~c".
                    sb.AppendFormat(CultureInfo.CurrentCulture, " ({0})", FormatSingleLine(inner.Message));
                    sb.AppendLine();
                    inner = inner.InnerException;
                    indent++;
                }
            }
        }

        private static void AppendCallInfo(Exception ex, StringBuilder sb, ExceptionDetails logMode)
        {
            switch (logMode)
            {
                case ExceptionDetails.StackTrace:
                    sb.AppendLine(Properties.Resources.StackTrace);
                    sb.AppendLine(ex.StackTrace);
                    break;
                case ExceptionDetails.Full:
                    sb.AppendLine(Properties.Resources.ExceptionDetails);
                    sb.AppendLine(ex.ToString());
                    break;
                case ExceptionDetails.Minimal:
                    // don't do anything
                    break;
                default:
                    // Any value other than the three handled above is rejected.
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "ExceptionLogMode '{0}' is not supported.", _exceptionDetails));
            }
        }

        private static string GetExceptionSource(Exception ex)
        {
            // An exception that was created but never thrown has no TargetSite. "-" marks the
            // source as unknown.
            if (ex == null) return "-";
            MethodBase tsmethod = ex.TargetSite;
            if (tsmethod == null) return "-";
            return MethodFormatter.GetMethodDescription(tsmethod);
        }

        private static string FormatSingleLine(string message)
        {
            return message.Replace("\r\n", "|")
                .Replace('\r', '|')
                .Replace('\n', '|')
                .Replace('\t', '~');
        }
    }
}
