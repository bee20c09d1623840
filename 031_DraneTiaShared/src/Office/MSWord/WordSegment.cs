using System;
using System.Collections.ObjectModel;
using DraneTia.Shared.Com;
using DraneTia.Shared.Properties;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// Represents a quantity to be append to a <see cref="WordDocument"/>.
    /// </summary>
    public class WordSegment
    {
        /// <summary>
        /// Covers everything this segment has appended. Each append starts at its End and then
        /// moves End forward.
        /// </summary>
        private LateBoundObject _range;
        private LateBoundObject _wordDocument;
        private Collection<IWordSegmentType> _wordSegmentTypes = new Collection<IWordSegmentType>();

        /// <summary>
        /// Initializes a instance of the <see cref="WordSegment"/> class.
        /// </summary>
        /// <param name="wordDocument">Word document.</param>
        public WordSegment(LateBoundObject wordDocument)
        {
            if (wordDocument == null)
            {
                throw new ArgumentNullException("wordDocument");
            }

            _wordDocument = wordDocument;

            LateBoundObject range = null;
            try
            {
                range = _wordDocument.InvokeMethod("Range");
                // Starts just before the document's final paragraph mark. In an empty document End
                // is 1, so the segment starts collapsed at 0.
                int end = (int)range.GetProperty("End") - 1;
                range = _wordDocument.InvokeMethod("Range", end, end);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.ErrorAppendingWordSegment, ex);
            }

            _range = range;
        }

        /// <summary>
        /// Appends text to a segment
        /// </summary>
        /// <param name="text">Text to append.</param>
        /// <returns>The appended text segment.</returns>
        public WordText AppendText(string text)
        {
            LateBoundObject newRange = NewRangeAfter();
            WordText wordText = new WordText(newRange, text);
            // Extended only after WordText is built, so the next append starts after this text.
            ExtendCurrentRange(newRange);
            _wordSegmentTypes.Add(wordText);
            return wordText;
        }

        /// <summary>
        /// Appends a page break to the segment
        /// </summary>
        public void AppendPageBreak()
        {
            // The page break is neither recorded for clean-up nor added to the segment range.
            LateBoundObject newRange = NewRangeAfter();

            try
            {
                newRange.InvokeMethod("InsertBreak", WordConstants.WDPageBreak);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Appends a table to the segment.
        /// </summary>
        /// <param name="rows">The number of rows.</param>
        /// <param name="columns">The number of columns.</param>
        /// <returns>The appended table.</returns>
        public WordTable AppendTable(int rows, int columns)
        {
            // Only upper limits are checked here, before Word is touched.
            if (columns > 63)
            {
                throw new ArgumentException(Resources.AppendTableTooManyColumns);
            }

            if (rows > 32767)
            {
                throw new ArgumentException(Resources.AppendTableToomanyRows);
            }

            LateBoundObject newRange = NewRangeAfter();
            WordTable wordTable = new WordTable(_wordDocument, newRange, rows, columns);
            ExtendCurrentRange(newRange);
            _wordSegmentTypes.Add(wordTable);
            return wordTable;
        }

        /// <summary>
        /// Appends RTF text to the segment.
        /// </summary>
        /// <param name="rtfText">The RTF formated text.</param>
        /// <returns>The appended RTF text.</returns>
        public WordRtf AppendRtf(string rtfText)
        {
            LateBoundObject newRange = NewRangeAfter();
            WordRtf wordRtf = new WordRtf(_wordDocument, newRange, rtfText);
            ExtendCurrentRange(newRange);
            _wordSegmentTypes.Add(wordRtf);
            return wordRtf;
        }

        /// <summary>
        /// Appends a hyperlink to the segment.
        /// </summary>
        /// <param name="fileName">File name to the file or URL to web page.</param>
        /// <param name="displayText">Display text for the hyperlink.</param>
        public void AppendHyperlink(string fileName, string displayText)
        {
            LateBoundObject newRange = NewRangeAfter();

            try
            {
                // The anchor is the raw Word range from InnerObject. The sub-address and screen
                // tip are left empty, and the hyperlink is not recorded for clean-up.
                newRange.InvokeMethod("Document.Hyperlinks.Add", newRange.InnerObject, fileName, "", "", displayText);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }

            ExtendCurrentRange(newRange);
        }

        /// <summary>
        /// Called by WordDocument.FinalizeDocument. Runs the CleanUp of each recorded text, table
        /// and RTF part in append order.
        /// </summary>
        public void CleanUp()
        {
            foreach (IWordSegmentType wordType in _wordSegmentTypes)
            {
                wordType.CleanUp();
            }
        }

        /// <summary>
        /// Create a new range in the word document after the existing one.
        /// </summary>
        /// <returns>A new range.</returns>
        private LateBoundObject NewRangeAfter()
        {
            try
            {
                // A collapsed range at the segment's current end, where the next item goes.
                int end = (int)_range.GetProperty("End");
                return _wordDocument.InvokeMethod("Range", end, end);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Extends the current segments range to comprend the new range.
        /// </summary>
        /// <param name="range">New range that should be included.</param>
        private void ExtendCurrentRange(LateBoundObject range)
        {
            try
            {
                int end = (int)range.GetProperty("End");
                _range.SetProperty("End", end);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }
    }
}
