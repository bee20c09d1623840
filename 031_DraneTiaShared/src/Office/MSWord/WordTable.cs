using System;
using DraneTia.Shared.Com;
using DraneTia.Shared.Properties;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// Represents a table to be append to a <see cref="WordDocument"/>.
    /// </summary>
    public class WordTable :
        IWordSegmentType
    {
        /// <summary>
        /// The range the table was added at. The constructor moves its End past the paragraph added
        /// after the table, and WordSegment reads that End to extend the segment.
        /// </summary>
        private LateBoundObject _range;
        private LateBoundObject _table;
        private LateBoundObject _wordDocument;

        /// <summary>
        /// Gets or sets a value indicating whether to show boarders around the individual cells.
        /// </summary>
        public bool Borders
        {
            get
            {
                return (bool)_table.GetProperty("Borders.Enable");
            }

            set
            {
                _table.SetProperty("Borders.Enable", value);
            }
        }

        /// <summary>
        /// Initializes a new instance of word table.
        /// </summary>
        /// <param name="wordDocument">Word instance.</param>
        /// <param name="range">Range in word document where the table is addded.</param>
        /// <param name="rows">The number of rows.</param>
        /// <param name="columns">The number of columns</param>
        /// <exception Name="ArgumentNullException">wordDocument or range paramter is null.</exception>
        public WordTable(LateBoundObject wordDocument, LateBoundObject range, int rows, int columns)
        {
            if (wordDocument == null)
            {
                throw new ArgumentNullException("wordDocument");
            }

            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            _range = range;
            _wordDocument = wordDocument;

            try
            {
                _table = _range.InvokeMethod("Tables.Add", _range, rows, columns);

                // A Range object that represents the table
                int end = (int)_table.GetProperty("Range.End");

                // Add space after table
                LateBoundObject tmpRange = _wordDocument.InvokeMethod("Range", end, end);
                // Adds a paragraph after the table so that following content does not run into it.
                tmpRange.InvokeMethod("InsertParagraphAfter");

                // Update Range end in segment
                _range.SetProperty("End", tmpRange.GetProperty("End"));

                // Set only where the table object exposes AllowAutoFit. False stops Word resizing
                // cells to fit their content.
                if (_table.IsProperty("AllowAutoFit"))
                {
                    _table.SetProperty("AllowAutoFit", false);
                }

                _table.SetProperty("Range.Cells.VerticalAlignment", WordConstants.WDCellAlignVerticalTop);

                // Table columns spacing
                float space = WordDocument.CentimetersToPoints(0.05f);
                // 0.05 cm gives 0.05 × 28.35 = 1.4175 pt of spacing.
                _table.SetProperty("Rows.SpaceBetweenColumns", space);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Appends text to cell. Invoked after ShowDocument().
        /// You can only append to an empty cell.
        /// </summary>
        /// <param name="row">Number of cell row.</param>
        /// <param name="column">Number of cell column.</param>
        /// <param name="text">Text to append</param>
        /// <returns>The appended text segment.</returns>
        public WordText AppendText(int row, int column, string text)
        {
            try
            {
                // End - 1 is just before the end-of-cell mark, so the text goes inside the cell.
                // Row and column start at 1.
                int end = (int)_table.InvokeMethod("Cell", row, column).GetProperty("Range.End");
                return new WordText(_wordDocument.InvokeMethod("Range", end - 1, end - 1), text);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Append a RTF segment to a cell. Invoked after ShowDocument().
        /// You can only append to an empty cell.
        /// <para> RichTextBox component properties that are implemented: color, bold, italic, underline, strikethrough, superscript, subscript, superscript.
        /// TX_RTF32 component properties that are implemented: color, bold, italic, underline, subscript. These properties are only implemented, if properties
        /// for the TX control is saved immediately after the control is updated.</para>
        /// <para>According to Knowledge base articles 551407 (INFO: Problem Pasting Certain RTF Into Word Documents) and
        /// 555285 (INFO: Setting An RTF Stylesheet For Text Pasted Into Word) from Microsoft and serveral internet sources,
        /// Word 97 has a problem showing certain RTF. This is caused by a number of problems associated with missing the stylesheet
        /// declaration or missing an expected style table entry. It is also caused by pasting symbol font characters which don't have
        /// a  ANSI equivalent FontID.</para>
        /// </summary>
        /// <param name="row">Number of cell row.</param>
        /// <param name="column">Number of cell column.</param>
        /// <param name="rtfText">RTF formated text.</param>
        /// <returns>The appended RTF text.</returns>
        public WordRtf AppendRtf(int row, int column, string rtfText)
        {
            try
            {
                int end = (int)_table.InvokeMethod("Cell", row, column).GetProperty("Range.End");
                LateBoundObject range = _wordDocument.InvokeMethod("Range", end - 1, end - 1);
                // WordRtf does its insertion in the constructor. Its WordException is wrapped a
                // second time here.
                return new WordRtf(_wordDocument, range, rtfText);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Appends hyperlink to a cell. Invoked after ShowDocument().
        /// </summary>
        /// <param name="row">Number of cell row.</param>
        /// <param name="column">Number of cell column.</param>
        /// <param name="fileName">File name or URL to webpage to link to.</param>
        /// <param name="displayText">Text to display as a hyperlink in word.</param>
        public void AppendHyperlink(int row, int column, string fileName, string displayText)
        {
            try
            {
                int end = (int)_table.InvokeMethod("Cell", row, column).GetProperty("Range.End");
                LateBoundObject range = _wordDocument.InvokeMethod("Range", end - 1, end - 1);
                // Same anchor and arguments as WordSegment.AppendHyperlink, but placed inside the
                // cell.
                range.InvokeMethod("Hyperlinks.Add", range.InnerObject, fileName, "", "", displayText);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Deletes the character at the table's Range.End - 1. Each call deletes one more
        /// character, so it must run once per table.
        /// </summary>
        public void CleanUp()
        {
            try
            {
                int end = (int)_table.GetProperty("Range.End");
                LateBoundObject range = _wordDocument.InvokeMethod("Range", end - 1, end - 1);
                range.InvokeMethod("Delete", WordConstants.WDCharacter, 1);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }
    }
}
