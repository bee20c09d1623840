using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using DraneTia.Shared.Com;
using DraneTia.Shared.Properties;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// Contains a word document.
    /// </summary>
    public class WordDocument : IDisposable
    {
        private bool _debugMode;
        /// <summary>
        /// Late-bound Word instance started in the constructor. Dispose sets it to null.
        /// </summary>
        private LateBoundObject _wordApplication;
        /// <summary>
        /// Null until CreateDocument or OpenDocument runs. AppendSegment and FinalizeDocument need
        /// it set.
        /// </summary>
        private LateBoundObject _wordDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordDocument"/> class.
        /// </summary>
        public WordDocument()
        {
            try
            {
                // Starts Word through its ProgID. Any failure becomes a WordException.
                _wordApplication = new LateBoundObject("Word.Application");
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.ErrorStartingMSWord, ex);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Word program runs in visible or invisible mode.
        /// </summary>
        public bool DebugMode
        {
            get { return _debugMode; }

            set
            {
                _debugMode = value;
                try
                {
                    // The field is updated before Word is called, so after a failure the getter
                    // already reports the new value.
                    _wordApplication.SetProperty("Visible", _debugMode);
                }
                catch (Exception e)
                {
                    throw new WordException(Resources.GeneralWordError, e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text that is added to the background of the document.
        /// </summary>
        ///
        /// <remarks>
        /// This is use for adding a watermark that the document is draft.
        /// </remarks>
        public string Watermark
        {
            get
            {
                return _watermark;
            }

            set
            {
                _watermark = value;
            }
        }

        private string _watermark = "";

        private Collection<WordSegment> _wordSegments = new Collection<WordSegment>();

        /// <summary>
        /// Converts length measured in centimeters to point units.
        /// </summary>
        /// <param name="centimeters">Length measured in centimeters.</param>
        /// <returns>The corresponding value in point units.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters",
            Justification = "This method converts function from centimeters to word points.")]
        public static float CentimetersToPoints(float centimeters)
        {
            // 1 cm is 28.35 pt, so 0.05 cm gives about 1.42 pt.
            return centimeters * 28.35f;
        }

        /// <summary>
        /// Converts length measured in inches to point units.
        /// </summary>
        /// <param name="inches">Length measured in inches.</param>
        /// <returns>The corresponding value in point units.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters",
            Justification = "This method converts function from inches to word points.")]
        private static float InchesToPoints(float inches)
        {
            // 72 pt per inch, so 5.64 in gives 406.08 pt.
            return inches * 72;
        }

        /// <summary>
        /// Creates a new empty word document.
        /// </summary>
        public void CreateDocument()
        {
            CreateDocument("");
        }

        /// <summary>
        /// Creates a new document based on a template
        /// </summary>
        /// <param name="fileName">Name of file to load as a template.</param>
        public void CreateDocument(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // An empty name skips the existence check and is passed to Documents.Add as given.
            if ((fileName.Length > 0) && (!File.Exists(fileName)))
            {
                throw new WordException(
                    string.Format(CultureInfo.CurrentCulture, Resources.FileNotFound, fileName));
            }

            try
            {
                _wordDocument = _wordApplication.InvokeMethod("Documents.Add", fileName);
            }
            catch (Exception e)
            {
                throw new WordException(Resources.ErrorAddingDocument, e);
            }
        }

        /// <summary>
        /// Appends a new segment to the word document. A word segment contains one or more word segment types.
        /// </summary>
        /// <returns>A new word segment.</returns>
        public virtual WordSegment AppendSegment()
        {
            // All segments work on the same document and are kept so that FinalizeDocument can
            // clean them up. With no document yet, WordSegment throws ArgumentNullException.
            WordSegment wordSegment = new WordSegment(_wordDocument);
            _wordSegments.Add(wordSegment);
            return wordSegment;
        }

        /// <summary>
        /// Finializes a word document.
        /// This method must be called before opening the WordDocument.
        /// </summary>
        public void FinalizeDocument()
        {
            // Segment clean-up runs first, so the watermark and the field updates see the final
            // content.
            foreach (WordSegment segment in _wordSegments)
            {
                segment.CleanUp();
            }

            // Add watermark
            if (_watermark.Length > 0)
            {
                try
                {
                    // The shape is added to the first footer of the first section, so it repeats
                    // on the pages that footer covers.
                    LateBoundObject currentPage = _wordDocument.GetObject("Sections.Item", 1);
                    LateBoundObject watermark = currentPage.GetObject("Footers.Item", 1).
                        InvokeMethod("Shapes.AddTextEffect", 1, _watermark, "Times New Roman", 1, 0, 0, 0, 0);

                    watermark.SetProperty("TextEffect.NormalizedHeight", 0);
                    watermark.SetProperty("Line.Visible", WordConstants.MsoFalse);
                    watermark.SetProperty("Fill.Visible", WordConstants.MsoTrue);
                    // Equal red, green and blue components of 0xC0 give a light gray, drawn half
                    // transparent.
                    watermark.SetProperty("Fill.ForeColor.RGB", 0xC0C0C0);
                    watermark.SetProperty("Fill.Transparency", 0.50f);
                    // 315 degrees sets the text diagonally across the page.
                    watermark.SetProperty("Rotation", 315);
                    watermark.SetProperty("LockAspectRatio", WordConstants.MsoTrue);

                    // 5.64 in gives 406.08 pt of height and 2.82 in gives 203.04 pt of width.
                    float watermarkHeight = InchesToPoints(5.64f);
                    float watermarkWidth = InchesToPoints(2.82f);
                    watermark.SetProperty("Height", watermarkHeight);
                    watermark.SetProperty("Width", watermarkWidth);
                    watermark.SetProperty("WrapFormat.Side", 3);
                    watermark.SetProperty("WrapFormat.Type", 3);

                    watermark.SetProperty("RelativeHorizontalPosition", 1);
                    watermark.SetProperty("RelativeVerticalPosition", 1);

                    // Centers the shape on the page. For a 612 pt wide page, Left = (612 - 203.04)
                    // / 2 = 204.48 pt.
                    float pageWidth = (float)currentPage.GetProperty("PageSetup.PageWidth");
                    float pageHeight = (float)currentPage.GetProperty("PageSetup.PageHeight");
                    watermark.SetProperty("Left", (pageWidth - watermarkWidth) / 2);
                    watermark.SetProperty("Top", (pageHeight - watermarkHeight) / 2);
                }
                catch (Exception ex)
                {
                    throw new WordException(Resources.ErrorAddingWatermark, ex);
                }
            }

            // Fields are updated last, so page numbers and similar fields reflect the finished
            // content.
            UpdateFields();
        }

        /// <summary>
        /// Shows the Word document.
        /// The document will be visible and activated.
        /// </summary>
        public void ShowDocument()
        {
            try
            {
                // Makes Word visible, activates it and restores a normal window state, in that
                // order. Any failure becomes a WordException.
                _wordApplication.SetProperty("Visible", true);
                _wordApplication.InvokeMethod("Activate");
                _wordApplication.SetProperty("WindowState", WordConstants.WDWindowStateNormal);
            }
            catch (Exception e)
            {
                throw new WordException(Resources.ErrorShowingDocument, e);
            }
        }

        /// <summary>
        /// Saves the document as txt file. Overrides any conents with the same name.
        /// </summary>
        /// <param name="fileName">The name of the document.</param>
        /// <param name="type">The type of the file</param>
        public void SaveDocument(string fileName, string type)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("Parameter fileName must be specified.");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            int format;
            // An empty type saves as a Word document and exactly "txt" (case-sensitive) saves as
            // plain text. Anything else throws before Word is called.
            if (type.Length == 0)
            {
                format = WordConstants.WDFormatDocument;
            }
            else
            {
                if (type == "txt")
                {
                    format = WordConstants.WDFormatText;
                }
                else
                {
                    throw new ArgumentException(Resources.InvalidDocumentFormat);
                }
            }

            try
            {
                // Only LateBoundException is wrapped here. Other exceptions pass through
                // unchanged.
                _wordDocument.InvokeMethod("SaveAs", new object[] { fileName, format });
            }
            catch (LateBoundException e)
            {
                throw new WordException(Resources.ErrorSavingDocument, e);
            }
        }

        /// <summary>
        /// Saves the document as a word file. Overrides any conents with the same name.
        /// </summary>
        /// <param name="fileName">The name of the document.</param>
        public void SaveDocument(string fileName)
        {
            SaveDocument(fileName, "");
        }

        /// <summary>
        /// Closes the document. If there are any unsaved changes they are discarded.
        /// </summary>
        public void CloseDocument()
        {
            // Quits the whole Word instance, not only this document. Dispose later calls Quit
            // again and ignores any failure.
            try
            {
                // wdDoNotSaveChanges is 0.
                _wordApplication.InvokeMethod("Quit", 0);
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.GeneralWordError, ex);
            }
        }

        /// <summary>
        /// Updates all the fields in the document.
        /// </summary>
        private void UpdateFields()
        {
            try
            {
                // Updates body fields first, then the header and footer fields of every section,
                // which the document-level Fields collection does not include.
                foreach (LateBoundObject field in (LateBoundObject)_wordDocument.GetObject("Fields"))
                {
                    field.InvokeMethod("Update");
                }

                foreach (LateBoundObject section in _wordDocument.GetObject("Sections"))
                {
                    foreach (LateBoundObject header in section.GetObject("Headers"))
                    {
                        // Set header and update header and footer (e.g. page number, date and time)
                        foreach (LateBoundObject field in (LateBoundObject)header.GetObject("Range.Fields"))
                        {
                            field.InvokeMethod("Update");
                        }
                    }

                    foreach (LateBoundObject footer in section.GetObject("Footers"))
                    {
                        foreach (LateBoundObject field in (LateBoundObject)footer.GetObject("Range.Fields"))
                        {
                            field.InvokeMethod("Update");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WordException(Resources.ErrorUpdatingWordReferences, ex);
            }
        }

        /// <summary>
        /// Opens a Word document.
        /// </summary>
        /// <param name="fileName">The name of the file to open.</param>
        public void OpenDocument(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if ((fileName.Length > 0) && (!File.Exists(fileName)))
            {
                throw new WordException(
                    string.Format(CultureInfo.CurrentCulture, Resources.FileNotFound, fileName));
            }

            try
            {
                // Neither the Add method nor the Open method cause the new document to appear. 
                // You must use the Visible property of the Application object to make the new document appear.
                _wordDocument = _wordApplication.InvokeMethod("Documents.Open", fileName);
            }
            catch (Exception e)
            {
                throw new WordException(Resources.ErrorOpeningDocument, e);
            }
        }

        /// <summary>
        /// Executes a macro,
        /// </summary>
        /// <param name="macroName">The name of the macro and accompanying path information.</param>
        /// <param name="parameters">The argument that the macro will use.</param>
        public void ExecuteMacro(string macroName, params object[] parameters)
        {
            if (macroName == null)
            {
                throw new ArgumentNullException("macroName");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Run takes the macro name followed by its arguments, so ExecuteMacro("M", 1, 2) sends
            // M, 1, 2.
            object[] allparams = new object[parameters.Length + 1];
            allparams[0] = macroName;
            for (int i = 0; i < parameters.Length; i++)
            {
                allparams[i + 1] = parameters[i];
            }

            try
            {
                _wordApplication.InvokeMethod("Run", allparams);
            }
            catch (Exception e)
            {
                throw new WordException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ErrorExecutingMacro, macroName), e);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes all unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources held by an instance of this class.
        /// </summary>
        ~WordDocument()
        {
            Dispose(false);
        }
        #region Dispose(bool disposing)

        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposing">If user or destructor called the method.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs from Dispose or from the finalizer. Clearing _wordApplication turns later calls
            // into no-ops, and Quit failures are swallowed so disposal never throws.
            if (_wordApplication != null)
            {
                // The document reference is dropped before Quit, which closes the document without
                // saving.
                _wordDocument = null;
                try
                {
                    // wdDoNotSaveChanges is 0.
                    _wordApplication.InvokeMethod("Quit", 0);
                }
                catch
                {
                }
                _wordApplication = null;
            }
        }
        #endregion Dispose(bool disposing)

        #endregion IDisposable Members
    }
}
