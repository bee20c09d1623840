using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DraneTia.Excel.FlatExport;
using DraneTia.Excel.PivotExport;
using Xunit;

namespace Utilities.Tests
{
    /// <summary>
    /// No EPPlus commercial key is configured, so every export and read-back stops at the licence
    /// check; what comes before it (argument checks, reading the DBF rows) runs for real.
    /// </summary>
    public class ExcelExportTests
    {
        /// <summary>
        /// Matched with StartsWith, since the refusal message may carry more text after this
        /// prefix.
        /// </summary>
        private const string Refusal = "EPPlus commercial license key not configured";

        /// <summary>
        /// Two columns and one row of matching width, so only the licence check can fail an export
        /// of it.
        /// </summary>
        private static PivotInput SalesInput()
        {
            var input = new PivotInput("verkoop");
            input.AddColumn("regio", "Regio", "C", "", 0);
            input.AddColumn("bedrag", "Bedrag", "Y", "", 1);
            input.AddRow(new object[] { "Noord", 10.5m });
            return input;
        }

        [Fact]
        public void PivotExportIsRefusedByTheLicenceCheck()
        {
            // A fresh name, so the file-absence check below passes only if the refused export
            // wrote nothing.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            PivotResult result = new PivotExporter().Build(SalesInput(), new PivotOptions { OutputPath = path, AddColumnField = true });
            Assert.False(result.Success);
            Assert.StartsWith(Refusal, result.Error);
            Assert.Equal(path, result.OutputPath);
            Assert.Equal(0, result.RowsWritten);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void PivotArgumentsAreCheckedBeforeTheLicence()
        {
            var exporter = new PivotExporter();
            // Each call breaks one argument and gets its own message instead of the licence
            // refusal, so argument checks run first.
            Assert.Contains("input", exporter.Build(null, new PivotOptions { OutputPath = "x.xlsx" }).Error);
            Assert.Contains("options", exporter.Build(SalesInput(), null).Error);
            // A whitespace-only path counts as unset.
            Assert.StartsWith("PivotOptions.OutputPath must be set.", exporter.Build(SalesInput(), new PivotOptions { OutputPath = " " }).Error);
            Assert.Equal("PivotInput has no columns.", exporter.Build(new PivotInput(), new PivotOptions { OutputPath = "x.xlsx" }).Error);
        }

        [Fact]
        public void FlatExportAddSheetAndReadBackAreRefusedByTheLicenceCheck()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var exporter = new FlatExporter();
            Assert.StartsWith(Refusal, exporter.Export(SalesInput(), path, "Blad").Error);
            Assert.StartsWith(Refusal, exporter.AddSheet(SalesInput(), path, "Blad").Error);
            Assert.False(File.Exists(path));
            // The read-back methods throw instead of returning an error result.
            Assert.StartsWith(Refusal, Assert.Throws<InvalidOperationException>(() => exporter.ReadCellText(path, 1, 1, 1)).Message);
            Assert.StartsWith(Refusal, Assert.Throws<InvalidOperationException>(() => exporter.ReadCellValue(path, 1, 1, 1)).Message);
            Assert.StartsWith(Refusal, Assert.Throws<InvalidOperationException>(() => exporter.ReadCellFormat(path, 1, 1, 1)).Message);

            var input = SalesInput();
            input.AddRow(new object[] { "Zuid" });
            // A row shorter than the column list is rejected before the licence check. Rows count
            // from zero, so the second row is row 1.
            Assert.Equal("PivotInput row 1 has 1 value(s); expected 2.", exporter.Export(input, path, "Blad").Error);
            Assert.StartsWith("outputPath must be set.", exporter.AddSheet(SalesInput(), "", "Blad").Error);
        }

        [Fact]
        public void DbfRowsAreReadWithMemosNullsAndDeletedRecordsSkipped()
        {
            string dbf = Path.Combine(Path.GetTempPath(), "verkoop-" + Guid.NewGuid().ToString("N") + ".dbf");
            // Fields flagged 0x02 take successive bits of _NullFlags, so 0x03 in the last record
            // makes both NAAM and TOTAAL null.
            var fields = new[]
            {
                ("NAAM", 'C', 8, (byte)0x02), ("BEDRAG", 'Y', 8, (byte)0), ("AANTAL", 'I', 4, (byte)0), ("PRIJS", 'B', 8, (byte)0),
                ("TOTAAL", 'N', 8, (byte)0x02), ("FACTOR", 'F', 8, (byte)0), ("DATUM", 'D', 8, (byte)0), ("TIJD", 'T', 8, (byte)0),
                ("BETAALD", 'L', 1, (byte)0), ("NOTITIE", 'M', 4, (byte)0), ("LOGO", 'G', 4, (byte)0), ("_NullFlags", '0', 1, (byte)0x05),
            };
            // Currency 123456789 is stored in ten-thousandths and reads as 12345.6789. The middle
            // record is deleted and is skipped, so three records give two rows.
            WriteDbf(dbf, fields,
                Record(false, Text("Noord", 8), BitConverter.GetBytes(123456789L), BitConverter.GetBytes(7), BitConverter.GetBytes(2.5),
                    Text("  -12.50", 8), Text("1.5E3", 8), Text("20240305", 8), DateTimeField(2460375, 13 * 3600000 + 5), Text("T", 1),
                    BitConverter.GetBytes(8), BitConverter.GetBytes(9), new byte[] { 0 }),
                Record(true, Text("Weg", 8), new byte[8], new byte[4], new byte[8], Text("1", 8), Text("", 8), Text("", 8), new byte[8],
                    Text("F", 1), new byte[4], new byte[4], new byte[] { 0 }),
                Record(false, Text("Kwijt", 8), BitConverter.GetBytes(-5000L), BitConverter.GetBytes(-1), BitConverter.GetBytes(0.0),
                    Text("99", 8), Text(".", 8), Text("", 8), new byte[8], Text("?", 1), new byte[4], new byte[4], new byte[] { 0x03 }));
            // The memo in block 8 loses its control character and trailing spaces but keeps CR LF.
            // The one in block 9 belongs to the G field, which reads as null.
            WriteFpt(Path.ChangeExtension(dbf, ".FPT"), 64, (8, 1, "regel 1\r\nregel\u0007 2  "), (9, 0, "plaatje"));

            var input = new PivotInput();
            input.Rows.Add(new object[] { "eerder" });
            // The count is the rows read; the row already present stays first.
            Assert.Equal(2, input.AddRowsFromDbf(dbf));
            Assert.Equal(3, input.Rows.Count);
            Assert.Equal(new object[] { "Noord", 12345.6789m, 7, 2.5, -12.50m, 1500m, new DateTime(2024, 3, 5),
                new DateTime(2024, 3, 5, 13, 0, 0, 5), true, "regel 1\r\nregel 2", null }, input.Rows[1]);
            // Each of these reads as null: blank dates, an all-zero datetime, "." as a number, "?"
            // as a logical and memo block 0. The values -1 and 0.0 stay as they are.
            Assert.Equal(new object[] { null, -0.5m, -1, 0.0, null, null, null, null, null, null, null }, input.Rows[2]);

            // With a varchar field the null flags are not read; a text file without memo fields needs no FPT.
            string varchar = Path.Combine(Path.GetTempPath(), "code-" + Guid.NewGuid().ToString("N") + ".dbf");
            WriteDbf(varchar, new[] { ("CODE", 'V', 6, (byte)0x02), ("_NullFlags", '0', 1, (byte)0x05) },
                Record(false, Text("A\u0001B", 6), new byte[] { 0x01 }));
            var codes = new PivotInput();
            Assert.Equal(1, codes.AddRowsFromDbf(varchar));
            Assert.Equal(new object[] { "AB" }, codes.Rows[0]);

            foreach (var file in new[] { dbf, Path.ChangeExtension(dbf, ".FPT"), varchar }) File.Delete(file);
        }

        private static byte[] Text(string value, int length) =>
            Encoding.GetEncoding(1252).GetBytes(value.PadRight(length));

        /// <summary>
        /// Day number, then milliseconds since midnight. Day 2460375 with 13 * 3600000 + 5 ms reads
        /// back as 2024-03-05 13:00:00.005.
        /// </summary>
        private static byte[] DateTimeField(int julianDay, int milliseconds) =>
            BitConverter.GetBytes(julianDay).Concat(BitConverter.GetBytes(milliseconds)).ToArray();

        /// <summary>
        /// The deletion flag byte comes first: '*' for deleted, a space for live.
        /// </summary>
        private static byte[] Record(bool deleted, params byte[][] values) =>
            new[] { (byte)(deleted ? '*' : ' ') }.Concat(values.SelectMany(v => v)).ToArray();

        // A Visual FoxPro table: 32-byte header, 32-byte field descriptors, 0x0D, 263-byte backlink, records.
        private static void WriteDbf(string path, (string Name, char Type, int Length, byte Flags)[] fields, params byte[][] records)
        {
            // With the twelve fields above, the header is 32 + 384 + 1 + 263 = 680 bytes.
            int headerSize = 32 + 32 * fields.Length + 1 + 263;
            var bytes = new List<byte> { 0x30, 124, 12, 13 };
            bytes.AddRange(BitConverter.GetBytes(records.Length));
            bytes.AddRange(BitConverter.GetBytes((ushort)headerSize));
            // One byte for the deletion flag plus the field widths; the twelve fields above give 1
            // + 70 = 71.
            bytes.AddRange(BitConverter.GetBytes((ushort)(1 + fields.Sum(f => f.Length))));
            // The 20 zero bytes complete the 32-byte header: 4 + 4 + 2 + 2 + 20.
            bytes.AddRange(new byte[20]);
            // Field offsets start at 1, after the deletion flag.
            int offset = 1;
            foreach (var field in fields)
            {
                var descriptor = new byte[32];
                // Names must be shorter than 11 bytes or they run into the type byte.
                Encoding.ASCII.GetBytes(field.Name).CopyTo(descriptor, 0);
                descriptor[11] = (byte)field.Type;
                BitConverter.GetBytes(offset).CopyTo(descriptor, 12);
                // Width is a single byte, so fields wider than 255 cannot be described here.
                descriptor[16] = (byte)field.Length;
                descriptor[18] = field.Flags;
                bytes.AddRange(descriptor);
                offset += field.Length;
            }
            bytes.Add(0x0D);
            bytes.AddRange(new byte[263]);
            foreach (var record in records) bytes.AddRange(record);
            // 0x1A marks the end of the file.
            bytes.Add(0x1A);
            File.WriteAllBytes(path, bytes.ToArray());
        }

        // A memo file: block size (big-endian) at bytes 6-7; each memo is type and length (big-endian) then its bytes.
        private static void WriteFpt(string path, int blockSize, params (int Block, int Type, string Text)[] memos)
        {
            // Sized to end with the highest block: (9 + 1) * 64 = 640 bytes for the memos above. A
            // memo in that last block must fit in blockSize - 8 bytes.
            var bytes = new byte[blockSize * (memos.Max(m => m.Block) + 1)];
            bytes[6] = (byte)(blockSize >> 8);
            bytes[7] = (byte)blockSize;
            foreach (var memo in memos)
            {
                byte[] text = Encoding.GetEncoding(1252).GetBytes(memo.Text);
                int start = memo.Block * blockSize;
                BigEndian(memo.Type).CopyTo(bytes, start);
                BigEndian(text.Length).CopyTo(bytes, start + 4);
                text.CopyTo(bytes, start + 8);
            }
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// Reverses BitConverter's bytes, so the result is big-endian only on a little-endian host.
        /// </summary>
        private static byte[] BigEndian(int value) => Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
    }
}
