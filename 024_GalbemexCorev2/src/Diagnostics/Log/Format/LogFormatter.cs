/*
 * Expands a log pattern into text for one entry. FormatMessage scans the pattern for {tag} tokens
 * and copies the text between them. TagToString splits off #-separated modifiers for case,
 * alignment and width. KeywordToString resolves the keyword from the entry, the process, the
 * environment, or an extender registered under a prefix. A FormattingHelper created per call
 * carries the output format, newline and current padding; {indent} and {unindent} change that
 * padding, so later {newline} tokens and multi-line values are indented. Detail objects and
 * exceptions become text through the most specific IDetailFormatter found by walking the type's
 * base classes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;


namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
    public static class LogFormatter
    {
        private const int LEFT_ALIGNMENT = 0;
        private const int CENTER_ALIGNMENT = 1;
        private const int RIGHT_ALIGNMENT = 2;

        /// <summary>
        /// Matches both CRLF and LF, so either kind of line break is normalised to the helper's
        /// newline.
        /// </summary>
        static Regex newLineRegex = new Regex("\r?\n");

        /// <summary>
        /// Returns an empty string for a null or empty pattern, without reading the entry.
        /// </summary>
        public static string FormatMessage(string pattern, LogEntry entry, Formatting format)
        {
            // Helper state such as Padder lives only for this call, so indentation never carries
            // over from one entry to the next.
            FormattingHelper helper = new FormattingHelper(format);
            if (pattern != null && pattern.Length > 0)
            {
                helper.Padder = string.Empty;
                StringBuilder strResult = new StringBuilder();

                int startTokenPos = 0;
                int lastCharPos = 0;

                // Each '{' starts a token that ends at the next '}'. Braces do not nest, so
                // '{a{b}' yields the tag 'a{b', and literal braces need {lbracket} and {rbracket}.
                while ((startTokenPos = pattern.IndexOf('{', lastCharPos)) != -1)
                {
                    strResult.Append(pattern.Substring(lastCharPos, startTokenPos - lastCharPos));
                    int endTokenPos = pattern.IndexOf('}', startTokenPos);
                    if (endTokenPos != -1)
                    {
                        // A null expansion appends nothing, so missing values such as callfile
                        // without a calling frame simply vanish from the output.
                        strResult.Append(TagToString(pattern.Substring(startTokenPos + 1, endTokenPos - startTokenPos - 1), entry, helper));
                        lastCharPos = endTokenPos + 1;
                    }
                    else
                    {
                        // An unmatched '{' ends scanning. For 'x{date}y{' the result is 'x', then
                        // the date, then 'y{', because the remaining tail is copied verbatim.
                        lastCharPos = startTokenPos;
                        break;
                    }
                }
                // Copies whatever follows the last token, or the text from an unmatched '{'
                // onward.
                strResult.Append(pattern.Substring(lastCharPos));
                return strResult.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Builds a fresh helper for the given format, then applies the same base-class formatter
        /// search as the private overload.
        /// </summary>
        public static string DetailToString(object detail, Formatting format)
        {
            FormattingHelper helper = new FormattingHelper(format);
            return DetailToString(detail, helper);
        }

        /// <summary>
        /// Wraps each category in colons: ["db", "net"] gives ":db:net:". Null or empty gives null,
        /// which renders as nothing.
        /// </summary>
        public static string CategoriesToString(List<string> categories)
        {
            if (categories == null || categories.Count == 0)
            {
                return null;
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(":");
                foreach (string category in categories)
                {
                    builder.Append(category);
                    builder.Append(":");
                }
                return builder.ToString();
            }
        }

        static string FormatString(string message, FormattingHelper helper)
        {
            if (message != null)
            {
                // Every line break inside the value is replaced by the newline plus the current
                // padding, so continuation lines line up under an {indent}.
                string newLine = helper.NewLine + helper.Padder;
                string resultString = newLineRegex.Replace(message, newLine);
                StringBuilder strBuilder = new StringBuilder(resultString);
                // Only the Xml format is escaped here; every other format, including Html, keeps
                // the text unchanged.
                if (helper.Format == Formatting.Xml)
                {
                    // The ampersand must be replaced first, otherwise the "&" in "&lt;" and "&gt;"
                    // would be escaped again.
                    strBuilder.Replace("&", "&amp;");
                    strBuilder.Replace("<", "&lt;");
                    strBuilder.Replace(">", "&gt;");
                }
                return strBuilder.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up a formatter for the exact runtime type, then for each base class in turn,
        /// stopping before System.Object. For a SqlException the search runs SqlException,
        /// DbException, ExternalException, SystemException, Exception, so a formatter registered
        /// for Exception covers every exception that has no closer one.
        /// </summary>
        static string DetailToString(object detail, FormattingHelper helper)
        {
            if (detail != null)
            {
                Type detailType = detail.GetType();
                IDetailFormatter formatter = DetailFormatterLocator.GetInstance().GetFormatter(detailType);

                while (formatter == null
                       && detailType.BaseType != typeof(object))
                {
                    detailType = detailType.BaseType;
                    formatter = DetailFormatterLocator.GetInstance().GetFormatter(detailType);
                }
                if (formatter != null)
                {
                    return formatter.DetailToString(detail, helper);
                }
                else
                {//fallback
                    // With no formatter found anywhere in the chain, the object's own ToString is
                    // used.
                    return detail.ToString();
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Tag syntax is keyword#modifier#modifier…. For example, 'severity#uc#10w#ra' resolves
        /// severity, upper-cases it, then right-aligns it in 10 characters.
        /// </summary>
        static string TagToString(string tag, LogEntry entry, FormattingHelper helper)
        {
            //see whether we have format information
            int formattingIndex = tag.IndexOf('#');

            if (formattingIndex != -1)
            {
                //we have formatting information
                string backUp = KeywordToString(tag.Substring(0, formattingIndex), entry, helper);

                // When the keyword resolves to null, the modifiers are skipped and null is
                // returned.
                if (backUp != null)
                {
                    int alignment = LEFT_ALIGNMENT;
                    int width = 0;

                    // Modifiers apply left to right. lc and uc change the text at once, while the
                    // last alignment and width seen are applied after the loop; unknown modifiers
                    // are skipped.
                    while (formattingIndex != -1)
                    {
                        string format;
                        int pos = tag.IndexOf('#', formattingIndex + 1);
                        if (pos == -1)
                        {
                            format = tag.Substring(formattingIndex + 1);
                        }
                        else
                        {
                            format = tag.Substring(formattingIndex + 1, (pos - formattingIndex - 1));
                        }
                        //handle upper lower cases
                        if (format == "lc")
                        {
                            backUp = backUp.ToLower();
                        }
                        else if (format == "uc")
                        {
                            backUp = backUp.ToUpper();
                        }
                        //handle alignment
                        else if (format == "la")
                        {
                            alignment = LEFT_ALIGNMENT;
                        }
                        else if (format == "ca")
                        {
                            alignment = CENTER_ALIGNMENT;
                        }
                        else if (format == "ra")
                        {
                            alignment = RIGHT_ALIGNMENT;
                        }
                        else if (format.EndsWith("w"))
                        {//probably a width modifier
                            try
                            {
                                // '12w' parses to 12. A bad number such as 'xw', or a bare 'w',
                                // throws; the error is written to debug output and the previous
                                // width is kept.
                                width = Int32.Parse(format.Substring(0, format.Length - 1));
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Debug.WriteLine("Failed to convert width value", ex.Message);
                            }
                        }
                        //unknown modifier ignored
                        //get ready for the next modifier
                        formattingIndex = pos;
                    }

                    // A width of 0, the default, means no padding or truncation. A longer value is
                    // cut to the width whatever the alignment.
                    if (width > 0)
                    {
                        if (backUp.Length > width)
                        {
                            backUp = backUp.Substring(0, width);
                        }
                        else
                        {//it is less than what the width states
                            if (alignment == LEFT_ALIGNMENT)
                            {
                                backUp = backUp.PadRight(width);
                            }
                            else if (alignment == CENTER_ALIGNMENT)
                            {
                                // Centering 'abc' in width 8 first pads left to 8 - 5/2 = 6 ('
                                // abc'), then right to 8 ('   abc  '), so an odd leftover space
                                // goes on the left.
                                backUp = backUp.PadLeft(width - (width - backUp.Length) / 2);
                                backUp = backUp.PadRight(width);
                            }
                            else if (alignment == RIGHT_ALIGNMENT)
                            {
                                backUp = backUp.PadLeft(width);
                            }
                        }
                    }
                }
                return backUp;
            }
            else
            {
                //we don't have formatting information
                return KeywordToString(tag.Substring(0), entry, helper);
            }
        }

        /// <summary>
        /// Exact keywords are tested before the 'ldate.' and 'date.' prefixes, so 'date' never
        /// reaches the custom-format branch. A custom format can contain neither '}', which ends
        /// the token, nor '#', which starts a modifier.
        /// </summary>
        static string KeywordToString(string keyword, LogEntry entry, FormattingHelper helper)
        {
            //date keywords
            if (keyword == "ldate")
                return entry.Timestamp.ToString(CultureInfo.CurrentCulture);
            else if (keyword == "date")
                return entry.Timestamp.ToString(CultureInfo.InvariantCulture);
            else if (keyword == "message")
                return FormatString(entry.Message, helper);
            else if (keyword == "categories")
                return CategoriesToString(entry.Categories);
            else if (keyword == "detail")
                return FormatString(DetailToString(entry.ObjectDetail, helper), helper);
            else if (keyword == "exception")
                return FormatString(DetailToString(entry.ThrownException, helper), helper);
            else if (keyword == "indent")
            {
                // {indent} emits nothing and only deepens the padding used by later {newline}
                // tokens and multi-line values in this same call.
                helper.Padder += helper.Indent;
                return string.Empty;
            }
            else if (keyword == "newline")
                return helper.NewLine + helper.Padder;
            else if (keyword == "unindent")
            {
                // {unindent} removes one indent step and does nothing when less than one step is
                // present.
                if (helper.Padder.Length >= helper.Indent.Length)
                {
                    helper.Padder = helper.Padder.Remove(0, helper.Indent.Length);
                }
                return string.Empty;
            }
            else if (keyword == "space")
                return helper.Space;
            else if (keyword == "app.name")
                return Path.GetFileName(AppDomain.CurrentDomain.FriendlyName);
            else if (keyword == "app.version")
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    return entryAssembly.GetName().Version.ToString();
                }
                else
                    return String.Empty;
            }
            else if (keyword == "severity")
                return entry.SeverityLevel.ToString();
            else if (keyword.StartsWith("ldate."))
            {
                // 'ldate.HH:mm' passes 'HH:mm' as a custom format under the current culture; the
                // 'date.' branch below uses the invariant culture.
                string localFormat = keyword.Substring(6);
                return entry.Timestamp.ToString(localFormat, CultureInfo.CurrentCulture);
            }
            else if (keyword.StartsWith("date."))
            {
                string utcFormat = keyword.Substring(5);
                return entry.Timestamp.ToString(utcFormat, CultureInfo.InvariantCulture);
            }
            else if (keyword == "callmethod")
            {
                if (entry.CallingMethodInfo != null)
                {
                    // A method name containing dots keeps only its last two segments after '->'.
                    // For example, 'System.IDisposable.Dispose' on type Foo gives
                    // 'Foo->IDisposable.Dispose', while a plain 'Run' gives 'Foo.Run'.
                    MethodBase methodInfo = entry.CallingMethodInfo.GetMethod();
                    if (methodInfo.ReflectedType != null)
                    {
                        string strMethodName = methodInfo.Name;
                        int nPos = strMethodName.LastIndexOf(".");
                        if (nPos > 0)
                        {
                            nPos = strMethodName.LastIndexOf(".", nPos - 1);
                        }
                        if (nPos > 0)
                        {
                            strMethodName = "->" + strMethodName.Substring(nPos + 1);
                        }
                        else
                        {
                            strMethodName = "." + strMethodName;
                        }

                        return methodInfo.ReflectedType.Name + strMethodName;
                    }
                    else
                        return methodInfo.Name;
                }
                else
                    return null;
            }
            else if (keyword == "callfile")
            {

                // callfile and callline read the same calling frame as callmethod; without a
                // frame, all three render as nothing.
                if (entry.CallingMethodInfo != null)
                {
                    string strFileName = entry.CallingMethodInfo.GetFileName();
                    return strFileName;
                }
                else
                    return null;
            }
            else if (keyword == "callline")
            {

                if (entry.CallingMethodInfo != null)
                {
                    return entry.CallingMethodInfo.GetFileLineNumber().ToString(CultureInfo.InvariantCulture);
                }
                else
                    return null;
            }
            else if (keyword == "thread.id")
            {
                // A negative ThreadId renders as an empty string.
                if (entry.ThreadId >= 0)
                {
                    return string.Format("{0}", entry.ThreadId);
                }
                else
                {
                    return "";
                }
            }
            else if (keyword == "thread.name")
                return entry.ThreadName;
            else if (keyword == "process.name")
                return Process.GetCurrentProcess().ProcessName;
            else if (keyword == "process.handle")
                return Process.GetCurrentProcess().HandleCount.ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.machine")
                return Process.GetCurrentProcess().MachineName;
            else if (keyword == "process.threads")
                return Process.GetCurrentProcess().Threads.Count.ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.processortime")
                return Process.GetCurrentProcess().TotalProcessorTime.ToString();
            else if (keyword == "process.virtualmemory")
                return (Process.GetCurrentProcess().VirtualMemorySize64 / 1024).ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.nonpagedmemory")
                return (Process.GetCurrentProcess().NonpagedSystemMemorySize64 / 1024).ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.pagedmemory")
                return (Process.GetCurrentProcess().PagedMemorySize64 / 1024).ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.peakpagedmemory")
                return (Process.GetCurrentProcess().PeakPagedMemorySize64 / 1024).ToString(CultureInfo.InvariantCulture);
            else if (keyword == "process.peakvirtualmemory")
                return (Process.GetCurrentProcess().PeakVirtualMemorySize64 / 1024).ToString(CultureInfo.InvariantCulture);
            else if (keyword == "env.osinfo")
                return Environment.OSVersion.Platform.ToString() + " " + Environment.OSVersion.Version.ToString();
            else if (keyword == "env.version")
                return Environment.Version.ToString();
            else if (keyword == "env.userdomain")
                return Environment.UserDomainName;
            else if (keyword == "env.userinteractive")
                return Environment.UserInteractive.ToString();
            else if (keyword == "env.username")
                return Environment.UserName;
            else if (keyword == "env.commandline")
                return Environment.CommandLine;
            else if (keyword == "lbracket")
                return "{";
            else if (keyword == "rbracket")
                return "}";
            else
            {
                // Any other keyword is split at its first dot into a prefix and a sub-keyword:
                // 'db.user' gives 'db' and 'user'. With no dot, or with a dot first or last, the
                // whole keyword is the prefix and the sub-keyword is null.
                string prefix = keyword;
                string internalKeyword = null;
                int pos = keyword.IndexOf('.');
                if (0 < pos
                    && keyword.Length > pos + 1)
                {
                    prefix = keyword.Substring(0, pos);
                    internalKeyword = keyword.Substring(pos + 1);
                }
                // A registered extender for the prefix renders the value. Otherwise the keyword
                // itself is echoed, so a misspelt '{mesage}' appears in the output as 'mesage'.
                ILogFormatterExtender dest = LogManager.GetLogFormatterExtender(prefix);
                if (dest != null)
                {
                    string str = dest.KeywordToString(internalKeyword, entry, helper);
                    return str;
                }
                else
                    return keyword;
            }
        }
    }
}
