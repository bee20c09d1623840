/*
 * Builds an XLSX workbook with a data sheet and a pivot table over it, exposed to COM through
 * IPivotExporter. Build validates the input and checks the licence. It writes unique captions as
 * the header row, loads the rows, and applies per-column number formats and header alignment. It
 * then adds the pivot sheet, sets the field layout and the classic layout, and saves. The captions
 * from BuildUniqueCaptions are used both for the header cells and for the pt.Fields lookups, so
 * every lookup matches a source column. Failures are returned in PivotResult instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;

namespace DraneTia.Excel.PivotExport
{
    [ComVisible(true)]
    [Guid("F0E5C1A2-3B4D-4E6F-8A90-1B2C3D4E5F60")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PivotExporter : IPivotExporter
    {
        public PivotResult Build(PivotInput input, PivotOptions options)
        {
            // The result starts out as a failure, so the catch path always returns a fully
            // populated object.
            var result = new PivotResult
            {
                Success      = false,
                Error        = string.Empty,
                DroppedFields = string.Empty,
                OutputPath   = options?.OutputPath,
                RowsWritten  = 0,
                OutOfMemory  = false
            };

            // The argument checks below throw inside this try, so even null arguments come back as
            // an Error message rather than an exception.
            try
            {
                if (input   == null) throw new ArgumentNullException(nameof(input));
                if (options == null) throw new ArgumentNullException(nameof(options));
                if (string.IsNullOrWhiteSpace(options.OutputPath))
                    throw new ArgumentException("PivotOptions.OutputPath must be set.", nameof(options));
                if (input.Columns == null || input.Columns.Count == 0)
                    throw new InvalidOperationException("PivotInput has no columns.");

                // A missing licence key becomes a failed result with the licence message as Error.
                EpplusLicense.Ensure();

                int colCount = input.Columns.Count;
                int rowCount = input.Rows != null ? input.Rows.Count : 0;
                // Every row must be non-null and hold exactly one value per column, because
                // LoadFromArrays places values by position. A short row would otherwise shift
                // values under the wrong headers.
                if (input.Rows != null)
                {
                    for (int i = 0; i < input.Rows.Count; i++)
                    {
                        var r = input.Rows[i];
                        if (r == null)
                            throw new InvalidOperationException($"PivotInput row {i} is null.");
                        if (r.Length != colCount)
                            throw new InvalidOperationException(
                                $"PivotInput row {i} has {r.Length} value(s); expected {colCount}.");
                    }
                }

                // The header is row 1, so 3 input rows end at row 4. With no rows the range still
                // ends at row 2, so the format ranges and the pivot source always include at least
                // one row under the header.
                int lastDataRow = Math.Max(2, rowCount + 1);

                string[] captions = BuildUniqueCaptions(input);

                using (var package = new ExcelPackage())
                {
                    var dataSheet = package.Workbook.Worksheets.Add(options.DataSheetName);

                    for (int i = 0; i < colCount; i++)
                        dataSheet.Cells[1, i + 1].Value = captions[i];

                    if (rowCount > 0)
                        dataSheet.Cells[2, 1].LoadFromArrays(input.Rows!);

                    for (int i = 0; i < colCount; i++)
                    {
                        var col = input.Columns[i];
                        string fmt = NumberFormatFor(col, options);

                        // The format covers the whole data range of the column, including the
                        // empty row 2 when there is no data.
                        dataSheet.Cells[2, i + 1, lastDataRow, i + 1].Style.Numberformat.Format = fmt;

                        dataSheet.Cells[1, i + 1].Style.HorizontalAlignment = AlignmentFor(col.HdrAlign);
                    }

                    var pivotSheet = package.Workbook.Worksheets.Add(options.PivotSheetName);

                    var sourceRange = dataSheet.Cells[1, 1, lastDataRow, colCount];
                    // The source range includes the header row, so pivot fields are named by the
                    // unique captions. The table is anchored at A3 of the pivot sheet.
                    var pt = pivotSheet.PivotTables.Add(pivotSheet.Cells[3, 1], sourceRange, "Pivot");

                    ApplyFieldLayout(pt, input, options, captions);
                    ApplyClassicLayout(pt);

                    if (!string.IsNullOrWhiteSpace(options.TableStyle))
                    {
                        // A style name that cannot be applied is ignored and the table keeps its
                        // default style.
                        try { pt.StyleName = options.TableStyle; }
                        catch { }
                    }

                    package.SaveAs(new FileInfo(options.OutputPath));
                }

                // Set only after SaveAs succeeds. It counts input rows, not worksheet rows.
                result.RowsWritten = rowCount;
                result.OutputPath  = options.OutputPath;
                result.Success     = true;
                return result;
            }
            catch (Exception ex)
            {
                result.Success    = false;
                result.Error      = ex.Message;
                // Lets the caller tell memory exhaustion apart from other failures.
                result.OutOfMemory = IsOutOfMemory(ex);
                return result;
            }
        }

        /// <summary>
        /// Turns off compact and outline form on the table and on each field, and enables grid drop
        /// zones, giving the classic tabular pivot layout.
        /// </summary>
        private static void ApplyClassicLayout(ExcelPivotTable pt)
        {

            pt.Compact         = false;
            pt.CompactData     = false;
            pt.Outline         = false;
            pt.OutlineData     = false;
            pt.GridDropZones   = true;

            foreach (var fld in pt.Fields)
            {
                fld.Compact  = false;
                fld.Outline  = false;
            }
        }

        internal static bool IsOutOfMemory(Exception ex)
        {
            // Walks the InnerException chain. For an AggregateException it also recurses into each
            // of its inner exceptions.
            for (; ex != null; ex = ex.InnerException)
            {
                if (ex is OutOfMemoryException) return true;
                if (ex is AggregateException agg)
                    foreach (var inner in agg.InnerExceptions)
                        if (IsOutOfMemory(inner)) return true;
            }
            return false;
        }

        /// <summary>
        /// Uses Caption, then Name, then a 1-based placeholder, so a third column with neither set
        /// becomes "Field3".
        /// </summary>
        private static string HeaderText(PivotColumn col, int index)
        {
            if (!string.IsNullOrEmpty(col.Caption)) return col.Caption;
            if (!string.IsNullOrEmpty(col.Name))    return col.Name;
            return $"Field{index + 1}";
        }

        /// <summary>
        /// Case-insensitive comparison, so captions that differ only in case count as repeats.
        /// </summary>
        private static string[] BuildUniqueCaptions(PivotInput input)
        {
            int n = input.Columns.Count;
            var result = new string[n];
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < n; i++)
            {
                string baseText = HeaderText(input.Columns[i], i);
                string candidate = baseText;
                int suffix = 2;

                // Repeats get a numeric suffix starting at 2, compared ignoring case. For example,
                // "Amount", "amount", "Amount" become "Amount", "amount (2)", "Amount (3)". The
                // third one tries "Amount (2)", which collides with "amount (2)", so it moves on
                // to "Amount (3)".
                while (!used.Add(candidate))
                {
                    candidate = $"{baseText} ({suffix})";
                    suffix++;
                }
                result[i] = candidate;
            }
            return result;
        }

        /// <summary>
        /// The column's own NumberFormat wins. Otherwise the type code decides: currency takes
        /// options.CurrencyFormat or General, C and M use text "@", D and T use date formats, and
        /// anything else uses General.
        /// </summary>
        private static string NumberFormatFor(PivotColumn col, PivotOptions options)
        {
            if (!string.IsNullOrEmpty(col.NumberFormat)) return col.NumberFormat;

            switch (col.TypeCode)
            {
                case 'Y': return !string.IsNullOrEmpty(options.CurrencyFormat)
                                      ? options.CurrencyFormat : "General";
                case 'C':
                case 'M': return "@";
                case 'D': return "mm-dd-yy";
                case 'T': return "m/d/yy h:mm";
                default:  return "General";
            }
        }

        /// <summary>
        /// 1 means right, 2 means centre, and any other value means left.
        /// </summary>
        private static ExcelHorizontalAlignment AlignmentFor(int hdrAlign)
        {
            switch (hdrAlign)
            {
                case 1:  return ExcelHorizontalAlignment.Right;
                case 2:  return ExcelHorizontalAlignment.Center;
                default: return ExcelHorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// A blank pattern uses the fallback. "&lt;1&gt;" is replaced by the caption; without it,
        /// the caption is appended after a space, so "Total" with "Amount" gives "Total Amount". If
        /// the name equals any column caption ignoring case, a trailing space is added so it
        /// differs.
        /// </summary>
        private static string DataFieldName(string? pattern, string fallback,
                                            string fieldCaption, string[] captions)
        {
            string name = string.IsNullOrWhiteSpace(pattern) ? fallback : pattern.Trim();
            name = name.Contains("<1>")
                 ? name.Replace("<1>", fieldCaption)
                 : name + " " + fieldCaption;

            foreach (var existing in captions)
                if (string.Equals(existing, name, StringComparison.OrdinalIgnoreCase))
                    return name + " ";
            return name;
        }

        /// <summary>
        /// The first C column becomes the row field, and the second C column becomes the column
        /// field only when AddColumnField is set. The first Y column is summed as the data field.
        /// Without a Y column, the row field's values are counted instead. Every other column
        /// becomes a page field.
        /// </summary>
        private static void ApplyFieldLayout(ExcelPivotTable pt, PivotInput input,
                                             PivotOptions options, string[] captions)
        {
            string? rowCaption = null;
            string? dataCaption = null;
            int charCount = 0;
            int totalCols = input.Columns.Count;

            string? columnCaption = null;

            for (int i = 0; i < totalCols; i++)
            {
                var col = input.Columns[i];
                string caption = captions[i];

                switch (col.TypeCode)
                {
                    case 'C':
                        charCount++;
                        // Third and later C columns, and the second one when AddColumnField is
                        // false, end up as page fields.
                        if (charCount == 1)
                            rowCaption = caption;
                        else if (charCount == 2 && options.AddColumnField)
                            columnCaption = caption;
                        break;
                    case 'Y':
                        if (dataCaption == null) dataCaption = caption;
                        break;
                }
            }

            if (rowCaption != null)
                pt.RowFields.Add(pt.Fields[rowCaption]);

            if (columnCaption != null)
                pt.ColumnFields.Add(pt.Fields[columnCaption]);

            // The header captions show the source captions instead of the default labels.
            if (rowCaption != null)
                pt.RowHeaderCaption = rowCaption;
            if (columnCaption != null)
                pt.ColumnHeaderCaption = columnCaption;

            if (dataCaption != null)
            {
                var df = pt.DataFields.Add(pt.Fields[dataCaption]);
                df.Function = DataFieldFunctions.Sum;
                df.Name = DataFieldName(options.SumCaption, "Sum of <1>", dataCaption, captions);
                if (!string.IsNullOrEmpty(options.CurrencyFormat))
                    df.Format = options.CurrencyFormat;
            }
            else if (rowCaption != null)
            {
                // No currency field: count the values of the row field.
                var df = pt.DataFields.Add(pt.Fields[rowCaption]);
                df.Function = DataFieldFunctions.Count;
                df.Name = DataFieldName(options.CountCaption, "Count of <1>", rowCaption, captions);
            }

            // Captions are unique, so each comparison excludes exactly one column. In the count
            // case the data field reuses rowCaption, which is already skipped here.
            for (int i = 0; i < totalCols; i++)
            {
                string caption = captions[i];
                if (caption == rowCaption || caption == columnCaption || caption == dataCaption)
                    continue;

                pt.PageFields.Add(pt.Fields[caption]);
            }
        }
    }
}
