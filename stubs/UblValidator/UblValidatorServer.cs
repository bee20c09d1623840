// Stand-in for the remote UBL invoice validation service (the "autovalidator" that 027's
// UblValidator posts to): listens on 127.0.0.1 only, takes a multipart form with the field
// "file", checks the UBL document it holds and answers with a plain-text report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.UblValidator
{
    public sealed class UblValidatorServer : IDisposable
    {
        private const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        private const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

        // Root element, its namespace and the line element, per UBL 2.1 document type.
        private static readonly Dictionary<string, (string Namespace, string TypeCode, string Line)> DocumentTypes =
            new Dictionary<string, (string, string, string)>
            {
                ["Invoice"] = ("urn:oasis:names:specification:ubl:schema:xsd:Invoice-2", "InvoiceTypeCode", "InvoiceLine"),
                ["CreditNote"] = ("urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2", "CreditNoteTypeCode", "CreditNoteLine"),
            };

        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        public UblValidatorServer(int port)
        {
            Url = $"http://127.0.0.1:{port}/validate";
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "UBL validator stand-in" };
            _thread.Start();
        }

        /// <summary>The address to post documents to.</summary>
        public string Url { get; }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }

                int status;
                string text;
                try
                {
                    (status, text) = Handle(context.Request);
                }
                catch (Exception ex)
                {
                    (status, text) = (500, "Validator error: " + ex.Message);
                }
                var body = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static (int, string) Handle(HttpListenerRequest request)
        {
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath.TrimEnd('/') != "/validate")
                return (404, "Not found: POST a multipart form with the field 'file' to /validate.");
            if (request.ContentType == null || !request.ContentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                return (400, "Expected multipart/form-data.");

            var content = new StreamContent(request.InputStream);
            content.Headers.TryAddWithoutValidation("Content-Type", request.ContentType);
            var parts = content.ReadAsMultipartAsync().GetAwaiter().GetResult();
            var file = parts.Contents.FirstOrDefault(p => p.Headers.ContentDisposition?.Name?.Trim('"') == "file");
            if (file == null)
                return (400, "The form has no field 'file'.");

            var fileName = file.Headers.ContentDisposition.FileName?.Trim('"') ?? "file";
            var xml = file.ReadAsStringAsync().GetAwaiter().GetResult();
            return (200, Report(fileName, xml));
        }

        /// <summary>Checks one document and writes the report: a result line, then one line per error.</summary>
        public static string Report(string fileName, string xml)
        {
            var errors = new List<string>();
            string documentType = null;
            try
            {
                var root = XDocument.Parse(xml).Root;
                if (!DocumentTypes.TryGetValue(root.Name.LocalName, out var type) || root.Name.NamespaceName != type.Namespace)
                {
                    errors.Add($"Root element {root.Name} is not a UBL Invoice or CreditNote.");
                }
                else
                {
                    documentType = root.Name.LocalName;
                    foreach (var name in new[] { "ID", "IssueDate", type.TypeCode, "DocumentCurrencyCode" })
                        Require(root, XName.Get(name, Cbc), "cbc:", errors);
                    foreach (var name in new[] { "AccountingSupplierParty", "AccountingCustomerParty", "TaxTotal", "LegalMonetaryTotal", type.Line })
                        Require(root, XName.Get(name, Cac), "cac:", errors);
                    var issueDate = root.Element(XName.Get("IssueDate", Cbc));
                    if (issueDate != null && !DateTime.TryParseExact(issueDate.Value.Trim(), "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out _))
                        errors.Add($"cbc:IssueDate '{issueDate.Value}' is not a date (YYYY-MM-DD).");
                    var payable = root.Element(XName.Get("LegalMonetaryTotal", Cac))?.Element(XName.Get("PayableAmount", Cbc));
                    if (root.Element(XName.Get("LegalMonetaryTotal", Cac)) != null && payable == null)
                        errors.Add("Missing required element cac:LegalMonetaryTotal/cbc:PayableAmount.");
                }
            }
            catch (XmlException ex)
            {
                errors.Add("The document is not well-formed XML: " + ex.Message);
            }

            var report = new StringBuilder();
            report.AppendLine("UBL validation report for " + fileName);
            report.AppendLine("Document type: " + (documentType ?? "unknown"));
            report.AppendLine("Result: " + (errors.Count == 0 ? "VALID" : "INVALID"));
            report.AppendLine("Errors: " + errors.Count);
            foreach (var error in errors)
                report.AppendLine("- " + error);
            return report.ToString();
        }

        private static void Require(XElement root, XName name, string prefix, List<string> errors)
        {
            var element = root.Element(name);
            if (element == null)
                errors.Add($"Missing required element {prefix}{name.LocalName}.");
            else if (!element.HasElements && string.IsNullOrWhiteSpace(element.Value))
                errors.Add($"Required element {prefix}{name.LocalName} is empty.");
        }
    }
}
