using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DraneTia.CytaDor.SystemUtilities;
using Stubs.UblValidator;
using Xunit;

namespace Utilities.Tests
{
    public class SystemUtilitiesTests
    {
        [Fact]
        public void FileHashesAreUpperCaseHex()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "abc");
            var generator = new HashGenerator();
            // These are the known digests of "abc"; the result is upper-case hex.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", generator.GenerateHash(path, HashType.MD5));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", generator.GenerateHash(path, HashType.SHA1));
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", generator.GenerateHash(path, HashType.SHA256));
            File.Delete(path);
            // A missing file gives an empty string instead of an exception.
            Assert.Equal("", generator.GenerateHash(path, HashType.MD5));
        }

        [Fact]
        public void XmlGeneratorBuildsNestedDocumentWithNamespaces()
        {
            // Without indentation, the content can be compared character for character.
            var xml = new XmlGenerator { Indent = false };
            xml.NewXmlWithNamespace(xml.GetNamespace("urn:factuur"), "Factuur");
            // Declaring prefix x for urn:extra on the root makes the later element in that
            // namespace come out as x:Tekst.
            xml.AddAttributeWithNamespace(xml.GetNamespace("xmlns"), "x", "urn:extra");
            xml.WriteTag("Datum", xml.ConvertToDateString(new DateTime(2024, 3, 5)));
            // The attribute lands on the element just written, Datum, even though its text is
            // already set.
            xml.AddAttribute("soort", "uitgifte");
            xml.OpenNode("Regel");
            xml.EncodeStringAsCData = true;
            xml.WriteTagWithNamespace(xml.GetNamespace("urn:extra"), "Tekst", "a < b");
            xml.CloseNode();
            xml.WriteTag("Bedrag", 12.5m);

            // GetContent(true) leaves out the XML declaration; GetContent(false) includes it.
            Assert.Equal("<Factuur xmlns:x=\"urn:extra\" xmlns=\"urn:factuur\"><Datum soort=\"uitgifte\">2024-03-05</Datum>"
                + "<Regel><x:Tekst><![CDATA[a < b]]></x:Tekst></Regel><Bedrag>12.5</Bedrag></Factuur>", xml.GetContent(true));

            xml.SetEncoding("windows-1252");
            string path = Path.GetTempFileName();
            // Success is a result with a null Message.
            Assert.Null(xml.WriteTo(path).Message);
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"windows-1252\"?>", File.ReadAllText(path), StringComparison.OrdinalIgnoreCase);
            File.Delete(path);
            // A path under a missing directory fails with ErrorNumber.Unknown instead of throwing.
            Assert.Equal(ErrorNumber.Unknown, xml.WriteTo(Path.Combine(path, "missing", "x.xml")).ErrorNumber);

            // This closes the root, after which nothing more can be written.
            xml.CloseNode();
            Assert.Throws<InvalidOperationException>(() => xml.WriteTag("Na", 1));
        }

        [Fact]
        public void XmlContentStartsWithoutAByteOrderMarkAfterSetEncoding()
        {
            var xml = new XmlGenerator { Indent = false };
            xml.NewXml("Factuur");
            xml.SetEncoding("UTF-8");
            // The comparison is ordinal, so a byte order mark ahead of the declaration would fail
            // it.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?><Factuur", xml.GetContent(false), StringComparison.Ordinal);
        }

        [Fact]
        public void DataSetXmlKeepsEmptyVfpDatesAndWritesTablesAlone()
        {
            // xml:space="preserve" keeps the blank VFP date "    -  -  " from being trimmed.
            const string vfp = "<VFPDataSet xml:space=\"preserve\"><klant><code>K1</code><sinds>    -  -  </sinds><plaats>Delft</plaats></klant>"
                + "<klant><code>K2</code><sinds>2020-01-31T00:00:00</sinds><plaats>Gouda</plaats></klant></VFPDataSet>";
            var adapter = new CustomXmlAdapter();
            Assert.True(adapter.LoadXml(vfp));
            var klant = (DataTable)adapter.Tables.Cast<DataTable>().Single();
            Assert.Equal(2, adapter.GetDataTableRows(klant).Count);
            // The blank date reads as the minimum date text but is written back in its blank form
            // below.
            Assert.StartsWith("0001-01-01T00:00:00", (string)((DataRow)adapter.GetDataTableRows(klant)[0])["sinds"]);

            adapter.RemoveColumn(klant, "plaats");
            Assert.Equal(new[] { "code", "sinds" }, adapter.GetDataTableColums(klant).Cast<DataColumn>().Select(c => c.ColumnName));
            // The output carries an inline schema, which lets another adapter load it with the
            // same columns.
            string tableXml = adapter.DataTableToXml(klant);
            Assert.Contains("<xs:schema", tableXml);
            Assert.Contains("<sinds>    -  -  </sinds>", tableXml);
            Assert.DoesNotContain("plaats", tableXml);

            // A table written with its schema loads into another adapter under a new name.
            var copy = new CustomXmlAdapter();
            // Rows and schema load under the given name instead of "klant".
            var copied = copy.AddTableWithName(tableXml, "kopie");
            Assert.Equal("kopie", copied.TableName);
            Assert.Equal(2, copied.Rows.Count);
            string path = Path.GetTempFileName();
            copy.ToXml(path);
            string written = File.ReadAllText(path);
            Assert.Contains("<kopie>", written);
            Assert.Contains("<sinds>    -  -  </sinds>", written);
            File.Delete(path);
        }

        [Fact]
        public void QrCodeIsABase64Png()
        {
            string base64 = new QrImageGenerator().GenerateImage("https://example.org/f/1", 4, "#102030", "", null, 0, 0, true);
            using (var image = new Bitmap(new MemoryStream(Convert.FromBase64String(base64))))
            {
                Assert.Equal(image.Width, image.Height);
                // A QR code is at least 21 modules wide; at 4 pixels per module that is 84 pixels.
                Assert.True(image.Width >= 21 * 4);
                // The first non-white pixel across the middle row has the requested dark colour.
                Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), Enumerable.Range(0, image.Width).Select(x => image.GetPixel(x, image.Height / 2).ToArgb()).First(c => c != Color.White.ToArgb()));
            }
        }

        [Fact]
        public void StringConversions()
        {
            var convert = new StringConvert();
            Assert.Equal("&lt;a &amp; &quot;b&quot;&gt;", convert.HtmlEncode("<a & \"b\">"));
            Assert.Equal("<a & é>", convert.HtmlDecode("&lt;a &amp; &eacute;&gt;"));
            // A UTC time comes back as local time for the same instant.
            var local = convert.XmlToDateTime("2024-03-05T10:00:00Z");
            Assert.Equal(DateTimeKind.Local, local.Kind);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 0, 0, DateTimeKind.Utc), local.ToUniversalTime());
        }

        [Fact]
        public void UblValidatorPostsTheFileAndReturnsTheReport()
        {
            // A free port per run; the temp file name reuses it so that separate runs do not share
            // a file.
            int port = TestPorts.FreePort();

            // The host calls without a synchronization context; under the test runner's context the
            // blocking call would wait for continuations queued behind it.
            SynchronizationContext.SetSynchronizationContext(null);
            using (var server = new UblValidatorServer(port))
            {
                var validator = new UblValidator { ServiceUrl = server.Url };
                string valid = Path.Combine(Path.GetTempPath(), "factuur-" + port + ".xml");
                File.WriteAllText(valid, UblInvoice, Encoding.UTF8);
                string report = validator.Validate(valid);
                Assert.Contains("UBL validation report for " + Path.GetFileName(valid), report);
                Assert.Contains("Result: VALID", report);

                // The invoice line is removed before "Invoice" is renamed. The rename also turns
                // cac:InvoiceLine into cac:CreditNoteLine, and the removal would then no longer
                // match. The rename also changes the root and its namespace.
                File.WriteAllText(valid, UblInvoice.Replace("<cac:InvoiceLine><cbc:ID>1</cbc:ID></cac:InvoiceLine>", "").Replace("Invoice", "CreditNote").Replace("<cbc:IssueDate>2026-12-01</cbc:IssueDate>", ""));
                report = validator.Validate(valid);
                Assert.Contains("Result: INVALID", report);
                Assert.Contains("Missing required element cbc:IssueDate.", report);
                Assert.Contains("Missing required element cac:CreditNoteLine.", report);
                File.Delete(valid);
            }
        }

        [Fact]
        public void SaveDialogReturnsTheChosenFileOrNothingOnCancel()
        {
            string folder = Path.GetTempPath();
            var helper = new SaveFileHelper();

            // Armed before Show, since Show blocks until the dialog closes. Closing the dialog
            // counts as cancel: no file name and filter index 0.
            AnswerDialog(form => form.Close());
            helper.Show("rapport", folder, "Excel|*.xlsx|Tekst|*.txt", true, 0, 2);
            Assert.False(helper.FileSelected);
            Assert.Equal("", helper.FileName);
            Assert.Equal(0, helper.FilterIndex);

            AnswerDialog(form => ((Button)form.AcceptButton).PerformClick());
            // A fresh name, so no file with it exists in the folder when the dialog is accepted.
            helper.Show("rapport-" + Guid.NewGuid().ToString("N"), folder, "Excel|*.xlsx|Tekst|*.txt", true, 0, 2);
            Assert.True(helper.FileSelected);
            // The second filter is preselected and kept on accept, which gives the .txt extension.
            Assert.Equal(2, helper.FilterIndex);
            Assert.StartsWith(Path.Combine(folder, "rapport-"), helper.FileName);
            Assert.EndsWith(".txt", helper.FileName);
        }

        // Answers the next modal dialog from the UI thread once it is shown.
        private static void AnswerDialog(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread through the modal dialog's message
            // loop, polling every 200 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, args) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                // Stopped before answering, so one timer answers only one dialog.
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// A minimal invoice the validator reports as valid; the invalid credit note is derived
        /// from it.
        /// </summary>
        private const string UblInvoice =
            "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" "
            + "xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" "
            + "xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">"
            + "<cbc:ID>F-1</cbc:ID><cbc:IssueDate>2026-12-01</cbc:IssueDate><cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>"
            + "<cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>"
            + "<cac:AccountingSupplierParty><cac:Party><cbc:EndpointID>1</cbc:EndpointID></cac:Party></cac:AccountingSupplierParty>"
            + "<cac:AccountingCustomerParty><cac:Party><cbc:EndpointID>2</cbc:EndpointID></cac:Party></cac:AccountingCustomerParty>"
            + "<cac:TaxTotal><cbc:TaxAmount currencyID=\"EUR\">21.00</cbc:TaxAmount></cac:TaxTotal>"
            + "<cac:LegalMonetaryTotal><cbc:PayableAmount currencyID=\"EUR\">121.00</cbc:PayableAmount></cac:LegalMonetaryTotal>"
            + "<cac:InvoiceLine><cbc:ID>1</cbc:ID></cac:InvoiceLine></Invoice>";
    }
}
