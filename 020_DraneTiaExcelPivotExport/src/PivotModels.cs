using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DraneTia.Excel.PivotExport
{
    // ---------------------------------------------------------------------
    // One column of the input, packed as:
    // Name, Caption, VfpType (TypeName), NumberFormat (Picture), HdrAlign.
    // ---------------------------------------------------------------------
    [ComVisible(true)]
    [Guid("652BC114-B0DB-4AC0-93DA-2B889E9B0BBB")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PivotColumn
    {
        public string Name { get; set; } = null!;

        public string Caption { get; set; } = null!;

        /// <summary>
        /// Only the first non-blank letter, upper-cased, is used; an empty value gives 'U'.
        /// </summary>
        public string VfpType { get; set; } = null!;  // TypeName; only its first letter is used (C, Y, M, D, T, ...)

        public string NumberFormat { get; set; } = null!;  // Picture (e.g. "@", "9,999.99","mm-dd-yy"…)

        public int HdrAlign { get; set; }  // header alignment (0 left, 1 right, 2 centre)
        public PivotColumn() { }
        public PivotColumn(string name, string caption, string vfpType,
                           string numberFormat, int hdrAlign)
        {
            Name = name; Caption = caption; VfpType = vfpType;
            NumberFormat = numberFormat; HdrAlign = hdrAlign;
        }
  
        /// <summary>
        ///  First letter of VfpType, upper-cased; 'U' when it is empty.
        /// </summary>
        [ComVisible(false)]
        public char TypeCode
        {
            get
            {
                // 'U' matches no case in the format and layout switches, so such a column gets
                // General format and becomes a page field.
                if (string.IsNullOrEmpty(VfpType)) return 'U';
                var t = VfpType.Trim();
                return t.Length == 0 ? 'U' : char.ToUpperInvariant(t[0]);
            }
        }
    }

    [ComVisible(true)]
    [Guid("397C51D7-07EF-48E9-8794-410CAE93D1BB")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PivotInput
    {
        public string Alias { get; set; }   // informational

        // Not exposed to COM
        [ComVisible(false)]
        public List<PivotColumn> Columns { get; }

        // Not exposed to COM
        [ComVisible(false)]
        public List<object?[]> Rows { get; }
        public PivotInput() : this(string.Empty) { }

        public PivotInput(string alias)
        {
            Alias   = alias;
            Columns = new List<PivotColumn>();
            Rows    = new List<object?[]>();
        }
        /// <summary>
        /// Makes code page 1252, used for DBF text, available.
        /// </summary>
        static PivotInput() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        // ---- column / row builders (CLI-friendly) ---------------------------

        public void AddColumn(string name, string caption, string vfpType,
                              string numberFormat, int hdrAlign)
        {
            Columns.Add(new PivotColumn(name, caption, vfpType, numberFormat, hdrAlign));
        }

        /// <summary>
        /// Adds one row of values, one per column.
        /// </summary>
        [ComVisible(false)]
        public void AddRow(object?[] values)
        {
            Rows.Add(values);
        }

        /// <summary>
        /// Reads the records of a DBF file (and its FPT memo file, if any) into Rows.
        /// </summary>
        public int AddRowsFromDbf(string dbfPath)
        {
            // DBF text is decoded as code page 1252; the static constructor registers the provider
            // this needs.
            Encoding enc = Encoding.GetEncoding(1252);

            int added = 0;
            using (var fs = new FileStream(dbfPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // ---- 32-byte header ----
                var hdr = new byte[32];
                fs.ReadExactly(hdr, 0, 32);

                // Header fields are little-endian: record count at byte 4, header size at byte 8,
                // record size at byte 10.
                int    recCount = BitConverter.ToInt32(hdr, 4);
                ushort hdrSize  = BitConverter.ToUInt16(hdr, 8);
                ushort recSize  = BitConverter.ToUInt16(hdr, 10);

                // ---- field descriptors (32 bytes each until 0x0D) ----
                var fields = new List<DbfField>();
                // Field offsets start at 1 because byte 0 of each record is the deletion flag.
                int offset    = 1;    // 1-byte deletion flag
                int nullFlagsOffset = -1;
                int nullFlagsLength = 0;
                int nullableBitCount = 0;
                bool hasVarLenField = false;
                var fd = new byte[32];
                while (true)
                {
                    int first = fs.ReadByte();
                    // The descriptor list ends at a 0x0D byte or at end of file.
                    if (first < 0 || first == 0x0D) break;   // EOF / terminator

                    fd[0] = (byte)first;
                    fs.ReadExactly(fd, 1, 31);

                    string name   = enc.GetString(fd, 0, 11);
                    int    nul    = name.IndexOf('\0');
                    if (nul >= 0) name = name.Substring(0, nul);
                    name = name.Trim();

                    char  type   = (char)fd[11];
                    // The length is read from one byte, so one field spans at most 255 bytes here.
                    int   length = fd[16];
                    byte  flags  = fd[18];          // 0x02 = Nullable

                    // The _NullFlags system field is laid out like other fields but not emitted as
                    // a column; it holds one bit per nullable field.
                    bool isNullFlags = string.Equals(name, "_NullFlags", StringComparison.OrdinalIgnoreCase);
                    bool nullable    = (flags & 0x02) != 0 && !isNullFlags;

                    if (type == 'V' || type == 'Q')
                        hasVarLenField = true;

                    fields.Add(new DbfField
                    {
                        Type    = type,
                        Length  = length,
                        Offset  = offset,
                        Emit    = !isNullFlags,
                        Nullable = nullable,
                        NullBitIndex = nullable ? nullableBitCount : -1
                    });
                    // Bits are numbered in descriptor order across nullable fields only, so the
                    // third nullable field reads bit 2.
                    if (nullable) nullableBitCount++;

                    if (isNullFlags)
                    {
                        nullFlagsOffset = offset;
                        nullFlagsLength = length;
                    }

                    offset += length;
                }

                // NULL flags are only authoritative for the simple fixed-width layout.
                // If any field is varchar/varbin (V/Q), FoxPro compacts the record instead.
                bool trustNullFlags = nullFlagsOffset >= 0 && !hasVarLenField;

                // ---- memo file (.FPT), only if a memo-type field (M, G, P) is actually present ----
                bool hasMemoField = false;
                foreach (var f in fields)
                    if (f.Emit && (f.Type == 'M' || f.Type == 'G' || f.Type == 'P')) { hasMemoField = true; break; }

                // Memo fields without a readable memo file yield null instead of failing the whole
                // read.
                FileStream? fptStream = null;
                int fptBlockSize = 512;
                try
                {
                    if (hasMemoField)
                    {
                        string? memoPath = FindMemoFile(dbfPath);
                        if (memoPath != null)
                        {
                            try
                            {
                                fptStream = new FileStream(memoPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                                var fptHdr = new byte[8];
                                // The block size is a big-endian 16-bit value at bytes 6 and 7 of
                                // the memo header; zero or a short read keeps 512.
                                if (fptStream.Read(fptHdr, 0, 8) == 8)
                                { int bs = (fptHdr[6] << 8) | fptHdr[7]; if (bs > 0) fptBlockSize = bs; }
                            }
                            catch { fptStream?.Dispose(); fptStream = null; }
                        }
                    }

                    int colCount = 0;                          // number of emitted columns
                    foreach (var f in fields) if (f.Emit) colCount++;

                    // ---- records ----
                    fs.Seek(hdrSize, SeekOrigin.Begin);
                    var rec = new byte[recSize];
                    for (int i = 0; i < recCount; i++)
                    {
                        // A short final record ends the read, so a truncated file gives fewer rows
                        // instead of an error.
                        if (fs.Read(rec, 0, recSize) < recSize) break;
                        // Deleted records are skipped, so the return value can be lower than the
                        // header's record count.
                        if (rec[0] == 0x2A) continue;       // deleted record '*'

                        // Each row has one value per emitted field, which must match the columns
                        // the caller adds for this table.
                        var values = new object?[colCount];
                        int col = 0;
                        foreach (var f in fields)
                        {
                            if (!f.Emit) continue;
                            if (trustNullFlags && f.Nullable && IsNullBitSet(rec, nullFlagsOffset, nullFlagsLength, f.NullBitIndex))
                                values[col++] = null;
                            else
                                values[col++] = ParseField(f, rec, enc, fptStream, fptBlockSize);
                        }
                        Rows.Add(values);
                        added++;
                    }
                }
                finally
                {
                    fptStream?.Dispose();
                }
            }
            // Returns rows added by this call only; earlier rows in Rows are kept.
            return added;
        }

        private static bool IsNullBitSet(byte[] rec, int nullFlagsOffset, int nullFlagsLength, int bitIndex)
        {
            if (bitIndex < 0) return false;

            // Bit 9 is byte 1, bit 1; a bit past the null-flags field or the record counts as not
            // null.
            int byteIndex = bitIndex >> 3;
            if (byteIndex >= nullFlagsLength) return false;

            int recordOffset = nullFlagsOffset + byteIndex;
            if (recordOffset < 0 || recordOffset >= rec.Length) return false;

            return ((rec[recordOffset] >> (bitIndex & 7)) & 1) != 0;
        }

        // ---- one field value from a record, converted to a CLR type -------
        private static object? ParseField(DbfField f, byte[] rec, Encoding enc, FileStream? fptStream, int fptBlockSize)
        {
            // A field that runs past the record end reads as null instead of throwing.
            if (f.Offset < 0 || f.Offset + f.Length > rec.Length) return null;

            switch (f.Type)
            {
                case 'C':   // character (blank-padded by VFP)
                case 'V':   // varchar/varbin
                    // Control characters are removed because they are not allowed in the
                    // spreadsheet's XML.
                    return CleanXmlText(enc.GetString(rec, f.Offset, f.Length)).TrimEnd(' ');

                case 'F':   // float stored as text
                case 'N':   // numeric stored as text (may be blank or contain "." when NULL)
                {
                    string s = enc.GetString(rec, f.Offset, f.Length).Trim();
                    if (s.Length == 0 || s == "." || s == "-") return null;
                    // Decimal is tried first to keep exact digits; double covers exponent forms or
                    // values beyond decimal's range.
                    if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var dec)) return dec;
                    if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var dbl))  return dbl;
                    return null;
                }

                case 'Y':   // currency, stored as int64 scaled by 10000
                {
                    if (f.Length < 8) return null;
                    var n = BitConverter.ToInt64(rec, f.Offset);
                    // The stored integer is scaled by 10000: a raw 123450000 gives 12345.
                    return (decimal)n / 10000m;
                }

                case 'I':   // integer (4 bytes, little-endian)
                {
                    if (f.Length < 4) return null;
                    return BitConverter.ToInt32(rec, f.Offset);
                }

                case 'B':   // double (8 bytes)
                {
                    if (f.Length < 8) return null;
                    return BitConverter.ToDouble(rec, f.Offset);
                }

                case 'D':   // date stored as "yyyymmdd" text
                {
                    string s = enc.GetString(rec, f.Offset, Math.Min(8, f.Length)).Trim();
                    // A blank or invalid date becomes null, not DateTime.MinValue.
                    return DateTime.TryParseExact(s, "yyyyMMdd",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
                        ? d : (DateTime?)null;
                }

                case 'T':   // datetime stored as two int32s: julian day + millisecond
                {
                    if (f.Length < 8) return null;
                    int jd   = BitConverter.ToInt32(rec, f.Offset);
                    int msec = BitConverter.ToInt32(rec, f.Offset + 4);
                    if (jd == 0) return null;
                    if (msec < 0 || msec >= 86_400_000) return null;
                    try
                    {
                        var epoch = new DateTime(1970, 1, 1);
                        // Julian day 2440589 with 3600000 milliseconds gives 1970-01-02 01:00.
                        var date  = epoch.AddDays(jd - 2_440_588);   // 2440588 = Julian day of 1970-01-01
                        return date.AddMilliseconds(msec);
                    }
                    catch { return null; }          // AddDays/AddMilliseconds out of range
                }

                case 'L':   // logical
                {
                    char  c = (char)rec[f.Offset];
                    if (c == 'T' || c == 't' || c == 'Y' || c == 'y') return true;
                    if (c == 'F' || c == 'f' || c == 'N' || c == 'n') return false;
                    return null;    // '?' or blank
                }

                case 'G':   // general (OLE object)
                case 'M':   // memo
                case 'P':   // picture
                    return ReadMemoText(rec, f, fptStream, fptBlockSize, enc);

                default:
                    return null;
            }
        }

        // ---- memo block lookup; null when no FPT, block 0, or unreadable --
        private static object? ReadMemoText(byte[] rec, DbfField f, FileStream? fptStream, int fptBlockSize, Encoding enc)
        {
            if (fptStream == null || f.Length < 4 || fptBlockSize <= 0) return null;
            try
            {
                int block = BitConverter.ToInt32(rec, f.Offset);
                if (block <= 0) return null;

                // The block number is multiplied in long so large block numbers cannot overflow.
                long start = (long)block * fptBlockSize;
                if (start + 8 > fptStream.Length) return null;

                fptStream.Seek(start, SeekOrigin.Begin);
                var mh = new byte[8];
                fptStream.ReadExactly(mh, 0, 8);
                // memo block header: int32 (big-endian) content type + int32 (big-endian) length
                int type = (mh[0] << 24) | (mh[1] << 16) | (mh[2] << 8) | mh[3];
                int len  = (mh[4] << 24) | (mh[5] << 16) | (mh[6] << 8) | mh[7];
                // Only text memos up to 16 MB are read; other content types, such as those of
                // picture or general fields, give null.
                if (type != 1 || len <= 0 || len > 16 * 1024 * 1024) return null;  // type 1 = text
                if (start + 8 + len > fptStream.Length) return null;

                var txt = new byte[len];
                fptStream.ReadExactly(txt, 0, len);
                return CleanXmlText(enc.GetString(txt, 0, len)).TrimEnd(' ');
            }
            catch { return null; }
        }

        /// <summary>
        /// Keeps tab, line feed and carriage return, drops other characters below 0x20, and only
        /// allocates once such a character is found.
        /// </summary>
        private static string CleanXmlText(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            StringBuilder? sb = null;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c >= 0x20 || c == 0x09 || c == 0x0A || c == 0x0D)
                    sb?.Append(c);
                else if (sb == null)
                { sb = new StringBuilder(s.Length); sb.Append(s, 0, i); }
            }
            return sb != null ? sb.ToString() : s;
        }

        private static string? FindMemoFile(string dbfPath)
        {
            // Several casings are tried for case-sensitive file systems; the first existing file
            // wins.
            string[] exts = { ".fpt", ".FPT", ".Fpt" };
            foreach (var ext in exts)
            {
                string p = Path.ChangeExtension(dbfPath, ext);
                if (File.Exists(p)) return p;
            }
            return null;
        }

        private struct DbfField
        {
            public char Type;
            public int  Length;
            public int  Offset;
            public bool Emit;
            public bool Nullable;
            public int NullBitIndex;
        }
    }

    [ComVisible(true)]
    [Guid("2D50B5E7-C558-4E21-94BE-9C903F9032E5")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PivotOptions
    {
        /// <summary>
        /// Number format for currency (Y) columns and for the sum data field.
        /// </summary>
        public string CurrencyFormat { get; set; } =
            "_(* #,##0.00_);_(* (#,##0.00);_(* 0.00_);_(@_)";

        /// <summary>The path of the XLSX file that has to be produced</summary>
        public string OutputPath { get; set; }

        /// <summary>
        /// Pivot table style name; a name that cannot be applied is ignored.
        /// </summary>
        public string TableStyle { get; set; } = "PivotStyleDark2";

        /// <summary>
        /// Name for the worksheet in which all fields will be written as a list of columns and rows.
        /// </summary>
        public string DataSheetName { get; set; } = "Data";

        /// <summary>
        /// Name for the worksheet in which the pivot table will be created over the data sheet.
        /// </summary>
        public string PivotSheetName { get; set; } = "PivotTable";

        /// <summary>"Sum of <1>" pattern (locale captions).</summary>
        public string SumCaption { get; set; } = "Sum of <1>";

        /// <summary>"Count of <1>" pattern (locale captions).</summary>
        public string CountCaption { get; set; } = "Count of <1>";
        /// <summary>
        /// When false, the second character column becomes a page filter instead of a column field.
        /// </summary>
        public bool AddColumnField { get; set; }
    }

    [ComVisible(true)]
    [Guid("208D99F1-D133-4BED-A375-A1A968D8EA52")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PivotResult
    {
        public bool Success { get; set; }
        public string? Error { get; set; }
        public bool OutOfMemory { get; set; }
        public string? OutputPath { get; set; }
        public int RowsWritten { get; set; }
        public string? DroppedFields { get; set; }
    }

    // The COM interface of the exporter.
    [ComVisible(true)]
    [Guid("8FDED6DF-10C4-4050-94A9-79B3CDA2382F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPivotExporter
    {
        PivotResult Build(PivotInput input, PivotOptions options);
    }
}
