using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using DraneTia.Excel.PivotExport;
using OfficeOpenXml;

namespace DraneTia.Excel.FlatExport;

/// <summary>
/// Plain tabular export to a real <c>.xlsx</c> via EPPlus. Row 1 carries the headers;
/// every column gets its values and a number format read from <see cref="PivotColumn"/>.
/// The caller sends a <see cref="PivotInput"/> and gets a <see cref="PivotResult"/> back.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
[Guid("B3E1F5A2-9C4D-4F8E-B7A6-2D3E4F5A6B7C")]
public class FlatExporter
{
    /// <summary>Create <paramref name="outputPath"/> as a fresh one-sheet workbook.</summary>
    public PivotResult Export(PivotInput input, string outputPath, string sheetName)
    {
        // The result is built before the try so that every failure, validation and licensing
        // included, comes back as Error text with Success false rather than as a thrown exception.
        var result = MakeResult(outputPath);
        try
        {
            Validate(input, outputPath);
            EpplusLicense.Ensure();
            using (var pkg = new ExcelPackage())
            {
                WriteSheet(pkg, input, ResolveSheetName(sheetName));
                pkg.SaveAs(new FileInfo(outputPath));
            }
            // Set only after SaveAs returns; a failed save leaves RowsWritten at 0.
            result.RowsWritten = input.Rows?.Count ?? 0;
            result.Success = true;
        }
        catch (Exception ex)
        {
            result.Error = ex.Message;
        }
        return result;
    }

    /// <summary>Append a new sheet to <paramref name="outputPath"/> (created if missing).</summary>
    public PivotResult AddSheet(PivotInput input, string outputPath, string sheetName)
    {
        var result = MakeResult(outputPath);
        try
        {
            Validate(input, outputPath);
            EpplusLicense.Ensure();
            var fi = new FileInfo(outputPath);
            // An existing workbook is loaded whole and saved back with the new sheet; a missing
            // file starts as an empty package.
            using (var pkg = fi.Exists ? new ExcelPackage(fi) : new ExcelPackage())
            {
                var name = UniqueSheetName(pkg, ResolveSheetName(sheetName));
                WriteSheet(pkg, input, name);
                pkg.SaveAs(fi);
            }
            result.RowsWritten = input.Rows?.Count ?? 0;
            result.Success = true;
        }
        catch (Exception ex)
        {
            result.Error = ex.Message;
        }
        return result;
    }

    /// <summary>Formatted text of one cell (1-based worksheet/row/col indexes).</summary>
    public string ReadCellText(string filePath, int worksheetIndex, int row, int col)
        => ReadCell(filePath, worksheetIndex, row, col, cell => cell.Text);

    /// <summary>Raw value of one cell, or null when empty.</summary>
    public string ReadCellValue(string filePath, int worksheetIndex, int row, int col)
        => ReadCell(filePath, worksheetIndex, row, col, cell => cell.Value switch
        {
            DateTime d => d.ToOADate().ToString(CultureInfo.InvariantCulture),
            // A number in a date-formatted cell is reported as its serial value,
            // the same invariant form a DateTime cell yields above.
            double n when IsDateFormat(cell.Style.Numberformat.Format) => n.ToString(CultureInfo.InvariantCulture),
            null => null,
            _    => cell.Value.ToString()
        });

    /// <summary>Effective number format of one cell — proves formats survive the round-trip.</summary>
    public string ReadCellFormat(string filePath, int worksheetIndex, int row, int col)
        => ReadCell(filePath, worksheetIndex, row, col, cell => cell.Style.Numberformat.Format);

    // ---------------------------------------------------------------- internals

    private static PivotResult MakeResult(string outputPath) => new()
    {
        Success = false, Error = string.Empty, DroppedFields = string.Empty, OutputPath = outputPath, RowsWritten = 0
    };

    /// <summary>
    /// Whether an Excel number-format string renders its value as a date or time.
    /// Recognises the d/m/y/h/s codes in either case outside escapes, padding/fill
    /// characters and quoted literals, and bracketed elapsed-time codes such as
    /// <c>[h]</c>, <c>[mm]</c> or <c>[ss]</c>.
    /// </summary>
    private static bool IsDateFormat(string? numberFormat)
    {
        if (string.IsNullOrEmpty(numberFormat)) return false;
        for (var i = 0; i < numberFormat.Length; i++)
        {
            var c = numberFormat[i];
            // Skipping the escaped character keeps "\d" from being read as a day code.
            if (c == '\\') { i++; continue; }                     // literal char escape
            // The character after '_' or '*' is a padding width or fill character, not a format
            // code, so the 's' in "*s" is ignored.
            if (c == '_' || c == '*') { i++; continue; }          // padding / fill char
            if (c == '"')                                         // quoted literal
            {
                i++;
                while (i < numberFormat.Length && numberFormat[i] != '"') i++;
                continue;
            }
            if (c == '[')                                         // elapsed-time code, or locale
            {                                                     // code like [$-x-locale]
                var close = numberFormat.IndexOf(']', i + 1);
                // An unmatched '[' is treated as a plain character, and scanning resumes after it.
                if (close < 0) continue;
                // A whole bracketed token is skipped unless it is elapsed time, so the 'd' in
                // "[Red]" does not count.
                if (IsElapsedTimeToken(numberFormat.Substring(i + 1, close - i - 1))) return true;
                i = close; continue;
            }
            // Outside quotes, escapes and brackets, a lone d/m/y/h/s is enough; "General" and
            // "#,##0.00" contain none.
            if (c is 'd' or 'm' or 'y' or 'h' or 's'              // always a date or time code
                     or 'D' or 'M' or 'Y' or 'H' or 'S')
                return true;
        }
        return false;
    }

    /// <summary>
    /// True if a bracketed token consists only of h/m/s characters (either case), as in
    /// <c>[h]</c>, <c>[mm]</c> or <c>[SS]</c>, rather than a currency symbol, colour or
    /// locale specifier.
    /// </summary>
    private static bool IsElapsedTimeToken(string bracketToken)
    {
        // "[]" is not an elapsed-time code.
        if (string.IsNullOrEmpty(bracketToken)) return false;
        foreach (var c in bracketToken)
            switch (c)
            {
                case 'h': case 'm': case 's': case 'H': case 'M': case 'S': break;
                default: return false;
            }
        return true;
    }

    private static string ReadCell(string filePath, int worksheetIndex, int row, int col,
        Func<ExcelRange, string?> valueSelector)
    {
        EpplusLicense.Ensure();
        using (var pkg = new ExcelPackage(new FileInfo(filePath)))
        {
            var ws = GetWorksheet(pkg, filePath, worksheetIndex);
            // Callers never receive null: an empty cell reads as an empty string.
            return valueSelector(ws.Cells[row, col]) ?? string.Empty;
        }
    }

    private static ExcelWorksheet GetWorksheet(ExcelPackage pkg, string filePath, int worksheetIndex)
    {
        var count = pkg.Workbook.Worksheets.Count;
        // Indexes are 1-based: 0 and negatives are rejected, and an index equal to the sheet count
        // is allowed.
        if (worksheetIndex is <= 0 || count < worksheetIndex)
            throw new InvalidOperationException(
                $"File '{filePath}' has {count} worksheet(s); requested index {worksheetIndex}.");
        var ws = pkg.Workbook.Worksheets[worksheetIndex];
        if (ws is null)
            throw new InvalidOperationException($"Worksheet {worksheetIndex} is null in '{filePath}'.");
        return ws;
    }

    /// <summary>
    /// Fail loud on a malformed input rather than surfacing a raw <c>IndexOutOfRangeException</c>
    /// from deep inside the cell-write loop: a null column, a column list that doesn't match
    /// the row width, or a null outputPath is a caller bug, and the message should name it.
    /// </summary>
    private static void Validate(PivotInput input, string outputPath)
    {
        if (input is null) throw new ArgumentNullException(nameof(input));
        if (string.IsNullOrWhiteSpace(outputPath))
            throw new ArgumentException("outputPath must be set.", nameof(outputPath));
        // A null column list and an empty one are both rejected.
        if (input.Columns is not { Count: > 0 })
            throw new InvalidOperationException("PivotInput has no columns.");
        for (var i = 0; i < input.Columns.Count; i++)
            if (input.Columns[i] is null)
                throw new InvalidOperationException($"PivotInput column {i} is null.");
        // Null Rows is allowed and yields a sheet with headers only.
        if (input.Rows is not null)
            for (var r = 0; r < input.Rows.Count; r++)
            {
                var row = input.Rows[r];
                if (row is null)
                    throw new InvalidOperationException($"PivotInput row {r} is null.");
                // Each row must match the column count exactly, so LoadFromArrays fills the same
                // columns that get headers and formats.
                if (row.Length != input.Columns.Count)
                    throw new InvalidOperationException(
                        $"PivotInput row {r} has {row.Length} value(s); expected {input.Columns.Count}.");
            }
    }

    // Excel forbids these in sheet names; 31 chars is the sheet-name ceiling.
    private const int MaxSheetNameLength = 31;

    private static string ResolveSheetName(string? name)
    {
        // A null or blank name becomes "Data".
        var n = string.IsNullOrWhiteSpace(name) ? "Data" : name!;
        foreach (var bad in new[] { ':', '\\', '/', '?', '*', '[', ']' })
            n = n.Replace(bad, '_');
        // A 40-character name keeps its first 31 characters.
        if (n.Length > MaxSheetNameLength) n = n[..MaxSheetNameLength];
        // Truncation can leave nothing but blanks — fall back to a safe default.
        return string.IsNullOrWhiteSpace(n) ? "Data" : n;
    }

    /// <summary>
    /// Pick a worksheet name, appending " (2)", " (3)", … on collision until it no longer
    /// clashes with an existing sheet. The name is shortened only as far as needed to keep
    /// the suffix within the sheet-name length limit.
    /// </summary>
    private static string UniqueSheetName(ExcelPackage pkg, string preferred)
    {
        var candidate = ResolveSheetName(preferred);
        var unique = candidate;
        var i = 2;
        while (pkg.Workbook.Worksheets[unique] is not null)
        {
            var suffix = $" ({i})";
            var keepLen = MaxSheetNameLength - suffix.Length;
            // With a 31-character candidate, " (2)" is 4 characters long, so 27 are kept and the
            // result is exactly 31.
            unique = (keepLen > 0 ? candidate[..Math.Min(candidate.Length, keepLen)] : string.Empty) + suffix;
            i++;
        }
        return unique;
    }

    private static void WriteSheet(ExcelPackage pkg, PivotInput input, string sheetName)
    {
        var colCount = input.Columns.Count;
        var dataRows = input.Rows?.Count ?? 0;
        var ws = pkg.Workbook.Worksheets.Add(sheetName);

        for (var c = 0; c < colCount; c++)
            ws.Cells[1, c + 1].Value = HeaderText(input.Columns[c], c);

        // With no rows, only the header row is written.
        if (dataRows > 0)
            ws.Cells[2, 1].LoadFromArrays(input.Rows!);

        // The format range always covers at least row 2: 0 rows formats row 2 alone, and 5 rows
        // formats rows 2 to 6.
        var lastRow = Math.Max(2, dataRows + 1);
        for (var c = 0; c < colCount; c++)
        {
            var fmt = ResolveFormat(input.Columns[c]);
            // An empty format leaves the column in Excel's default.
            if (!string.IsNullOrEmpty(fmt))
                ws.Cells[2, c + 1, lastRow, c + 1].Style.Numberformat.Format = fmt;
        }
    }

    private static string HeaderText(PivotColumn col, int index)
    {
        // Caption wins over Name; with neither, column index 0 is headed "Field1".
        if (!string.IsNullOrWhiteSpace(col.Caption)) return col.Caption!;
        if (!string.IsNullOrWhiteSpace(col.Name))    return col.Name!;
        return $"Field{index + 1}";
    }

    /// <summary>
    /// Explicit <paramref name="col"/> number format wins (e.g. '#,##0.00' / 'yyyy-mm-dd');
    /// absent one, the type code picks a sensible default. 'Y' is a fixed-decimal amount,
    /// not a general number.
    /// </summary>
    private static string ResolveFormat(PivotColumn col)
    {
        if (!string.IsNullOrEmpty(col.NumberFormat)) return col.NumberFormat!;
        // An unknown type code maps to an empty string, which leaves the column unformatted.
        return col.TypeCode switch
        {
            'Y' => "#,##0.00",
            'C' or 'M' => "@",
            'D' => "yyyy-mm-dd",
            'T' => "yyyy-mm-dd hh:mm:ss",
            _ => string.Empty
        };
    }
}
