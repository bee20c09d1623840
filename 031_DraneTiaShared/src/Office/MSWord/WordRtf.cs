using System;
using System.Globalization;
using System.IO;
using System.Text;
using DraneTia.Shared.Com;
using DraneTia.Shared.Properties;
using DraneTia.Shared.Utility;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// Represents a segment of RTF formated text.
    /// </summary>
    public class WordRtf :
        IWordSegmentType
    {
        /// <summary>
        /// Initializes an instance of the WordRtf class.
        /// </summary>
        /// <param name="wordDocument">Word instance.</param>
        /// <param name="range">Named range in the word document.</param>
        /// <param name="rtfText">RTF formatted text.</param>
        /// <exception cref="WordException">The text is not RTF.</exception>
        public WordRtf(LateBoundObject wordDocument, LateBoundObject range, string rtfText)
        {
            // All the work happens in the constructor. The RTF is written to a temp file, inserted
            // with Word's InsertFile at the end of range, and range is then reset to cover the
            // inserted text.
            if (wordDocument == null)
            {
                throw new ArgumentNullException("wordDocument");
            }

            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            if (rtfText == null)
            {
                throw new ArgumentNullException("rtfText");
            }

            // Work around to fix a Word bug when pasting certain RTF.
            // A dummy style is inserted into the RTF if the stylesheet is not already there.
            var rtfText2 = FixWordRtf(rtfText);

            // Write the RTF to a temp file.
            string tempFileName = TempFileManager.Instance.GetTempFileName();

            using (StreamWriter sw = new StreamWriter(tempFileName))
            {
                sw.WriteLine(rtfText2);
            }

            try
            {
                // Turn off conversion confirmations from word.
                bool confirmConversions = (bool)wordDocument.GetProperty("Application.Options.ConfirmConversions");
                if (confirmConversions)
                {
                    wordDocument.SetProperty("Application.Options.ConfirmConversions", WordConstants.MsoFalse);
                }

                // There seems to be a bug in Word that paragraphs will inherit the previous paragraphs style,
                // even if a paragraph before the inserted one has a different style.
                // Workaround - Insert RTF between 2 paragraphs, after inserting correct all the cursors.
                int rangeEnd = (int)range.GetProperty("End");
                // Taken at the old end before InsertParagraphAfter, so the file lands between the
                // original text and the new paragraph mark.
                LateBoundObject tmpRange =
                    wordDocument.InvokeMethod("Range", rangeEnd, rangeEnd);

                // This adjusts the style of the range to Normal when inserting the file. Without this, the RTF style takes precedence.
                // wdStyleNormal is -1.
                var normalStyle = range.
                    GetObject("Application.ActiveDocument.Styles").
                    GetProperty("Item", -1);

                range.SetProperty("Style", normalStyle);

                range.InvokeMethod("InsertParagraphAfter");

                tmpRange.InvokeMethod("InsertFile", tempFileName);

                // Read after InsertFile. The later newEnd - 2 leaves out the two characters
                // removed by the backspaces.
                int newStart = (int)range.GetProperty("Start");
                int newEnd = (int)range.GetProperty("End");

                // wdCollapseEnd is 0.
                range.InvokeMethod("Collapse", 0);
                range.InvokeMethod("Select");

                // This only work with the RichTextBox.
                // The TX_RTF32 control does not implement text properties. So the style applied to the
                // document is the style last set by the previous onUpdateContext call.
                if (rtfText.Contains("\\generator TX_RTF32"))
                {
                    // Thrown after the file was already inserted. The catch below turns it into a
                    // WordException.
                    throw new NotImplementedException("RTF style for TX object is not implemented.");
                }
                else
                {   // Align left
                    // Delete empty lines (dots) when RichTextBox write rows
                    range.InvokeMethod("Application.Selection.TypeBackspace");
                    // Two backspaces remove the two characters before the collapsed end, which is
                    // why End is later set to newEnd - 2.
                    range.InvokeMethod("Application.Selection.TypeBackspace");
                }

                range.SetProperty("Start", newStart);
                range.SetProperty("End", newEnd - 2);

                // If conert conformations where temporarily turned off by this call, turn them back on.
                if (confirmConversions)
                {
                    wordDocument.SetProperty("Application.Options.ConfirmConversions", WordConstants.MsoTrue);
                }

                // If the RTF text is not formated as a paragraph, Word will throw an exception.
                // The second try block handles the case, where the RTF is pasted as plain text
                // (e.g. {\rtf1 RTF test}).
                bool foundParagraph = false;

                try
                {
                    range.InvokeMethod("InsertParagraphAfter");
                }
                catch
                {
                    // foundParagraph is set only on this path. End then moves one character on,
                    // and the backspace step below is skipped.
                    range.SetProperty("End", (int)range.GetProperty("End") + 1);

                    foundParagraph = true;
                }

                // Align left
                // Delete empty lines (dots) when RichTextBox writes rows.
                if (!foundParagraph)
                {
                    range.InvokeMethod("Collapse", 0);
                    range.InvokeMethod("Select");
                    range.InvokeMethod("Application.Selection.TypeBackspace");
                    range.SetProperty("Start", newStart);
                    range.SetProperty("End", newEnd - 2);
                }
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
            finally
            {
                try
                {
                    // Runs on every path once the temp file exists. A file that cannot be deleted
                    // is left behind so the original error is not hidden.
                    TempFileManager.Instance.DeleteTempfile(tempFileName);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Nothing to release, because the constructor already removed the temp file.
        /// </summary>
        public void CleanUp()
        {
        }

        /// <summary>
        /// Adds a dummy font entry and a Normal stylesheet after the font table. Returns the text
        /// unchanged when it already has a stylesheet, has no \fonttbl group, or its braces do not
        /// balance after the font table.
        /// </summary>
        private static string FixWordRtf(string rtfText)
        {
            // Throws ArgumentException for text that does not start with '{'. This happens before
            // the temp file is created.
            if (!rtfText.StartsWith("{", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(Resources.TextIsNotRTF);
            }

            if (rtfText.Contains("\\stylesheet"))
            {
                return rtfText;
            }

            int length = rtfText.Length;
            bool foundIndex = false;
            int index;
            // Looks for a '{' followed, after optional whitespace, by \fonttbl. The loop increment
            // leaves index one past the backslash.
            for (index = 0; (index < length) && (!foundIndex); index++)
            {
                if (rtfText.Substring(index, 1) == "{")
                {
                    index++;
                    char buffer = Convert.ToChar(rtfText.Substring(index, 1), CultureInfo.CurrentCulture);
                    while ((buffer == ' ') || (buffer == '\t') || (buffer == '\n') || (buffer == '\r'))
                    {
                        index++;
                        buffer = Convert.ToChar(rtfText.Substring(index, 1), CultureInfo.CurrentCulture);
                    }

                    foundIndex = string.CompareOrdinal(rtfText, index, "\\fonttbl", 0, "\\fonttbl".Length) == 0;
                }
            }

            // RTF doesn't contain \fonttbl.
            if (!foundIndex)
            {
                return rtfText;
            }

            // find ending of \fonttbl
            int count;
            // Counts braces from inside the font table, starting at depth 1. index ends one past
            // the brace that closes the table.
            for (count = 1; (index < length) && (count > 0); index++)
            {
                char ch = Convert.ToChar(rtfText.Substring(index, 1), CultureInfo.CurrentCulture);
                if (ch == '{')
                {
                    count++;
                }
                else if (ch == '}')
                {
                    count--;
                }
            }

            // RTF does not seem to be legal RTF.
            if (count != 0)
            {
                return rtfText;
            }

            StringBuilder temp = new StringBuilder();
            // Copies everything before the font table's closing brace, then appends the dummy font
            // entry, that brace, and the stylesheet group.
            temp.Append(rtfText.Substring(0, index - 1));
            temp.Append("{\\f9999 _unused;}");
            temp.Append("}");
            temp.Append("{\\stylesheet \\f9999\\fs0\\lang1043 Normal}");
            int lenIndex = index;
            temp.Append(rtfText.Substring(lenIndex));

            return temp.ToString();
        }
    }
}
