using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using DraneTia.Ralrenex;
using DraneTia.Ralrenex.DataEntities;
using SbrRalrenexServices;
using Xunit;

namespace SoapClients.Tests
{
    /// <summary>
    /// One server serves every test in the class and is seeded once, so tests only read its data.
    /// </summary>
    public sealed class RalrenexFixture : IDisposable
    {
        public RalrenexFixture()
        {
            Server = new RalrenexServer(TestPorts.FreePort());
            StandIns.Trust(Server.CertificateFile);
            // Statement documents 501 and 502 belong to the same company number, dated at the end
            // of March and at the end of April.
            Server.AddTransactionDetails("12345678", File.ReadAllText("transaction-details.xml"));
            Server.AddDocument("501", "statement-march", "xml", "<statement month=\"3\"/>");
            Server.AddDocument("502", "statement-april", "xml", "<statement month=\"4\"/>");
            Server.AddBankStatement("12345678", 501, new DateTime(2024, 3, 31));
            Server.AddBankStatement("12345678", 502, new DateTime(2024, 4, 30));
        }

        public RalrenexServer Server { get; }

        public string Address => "https://127.0.0.1:" + Server.Port + "/services/DocumentServices";

        public void Dispose() => Server.Dispose();
    }

    public class RalrenexTests : IClassFixture<RalrenexFixture>
    {
        private readonly RalrenexFixture _service;

        public RalrenexTests(RalrenexFixture service)
        {
            _service = service;
        }

        /// <summary>
        /// Polls at most 600 times with a timeout of 50 each. It returns quietly when time runs
        /// out, so the following assertions report what is missing.
        /// </summary>
        private static void Wait(Func<int, bool> waitForFinished)
        {
            for (int i = 0; i < 600 && !waitForFinished(50); i++) { }
        }

        [Fact]
        public void TransactionDetailsAreDownloadedAndParsed()
        {
            var client = new GetTransactionsClient(_service.Address, "api-key");

            client.GetTransactionDetails("12345678", false);
            Wait(client.WaitForFinished);

            // A zero timeout only checks whether the call has finished, without waiting.
            Assert.True(client.WaitForFinished(0));
            Assert.Equal(0, client.LastResponseCode);
            Assert.Equal(2, client.LastTransactions.NumberOfDocuments);
            Assert.Equal(new[] { "INV-1001", "CRN-2002" }, client.LastTransactions.Documents.Select(d => d.Identifier));
        }

        [Fact]
        public void ADateRangeNarrowsTheTransactionDetails()
        {
            var client = new GetTransactionsClient(_service.Address, "api-key");

            // The April–December range keeps only the credit note, and NumberOfDocuments follows
            // the filter.
            client.GetTransactionDetailsWithDateRange("12345678", false, new DateTime(2024, 4, 1), new DateTime(2024, 12, 31));
            Wait(client.WaitForFinished);

            Assert.Equal("CRN-2002", Assert.Single(client.LastTransactions.Documents).Identifier);
            Assert.Equal(1, client.LastTransactions.NumberOfDocuments);
        }

        [Fact]
        public void WaitForFinishedReturnsTrueOnceTheReplyArrivesWithinTheTimeout()
        {
            var transactions = new GetTransactionsClient(_service.Address, "api-key");
            transactions.GetTransactionDetails("12345678", false);
            Assert.True(transactions.WaitForFinished(10000));

            var document = new GetDocumentClient(_service.Address, "api-key");
            document.GetDocument("501");
            Assert.True(document.WaitForFinished(10000));

            var statements = new GetBankStatementsClient(_service.Address, "api-key");
            statements.GetBankStatements("12345678", false);
            Assert.True(statements.WaitForFinished(10000));
        }

        [Fact]
        public void ARefusedCallIsRethrownByWaitForFinished()
        {
            // The server refuses an empty API key with a fault.
            var client = new GetTransactionsClient(_service.Address, "");

            client.GetTransactionDetails("12345678", false);
            // LastException is polled here instead of calling WaitForFinished, because
            // WaitForFinished rethrows the stored exception.
            for (int i = 0; i < 600 && client.LastException == null; i++) System.Threading.Thread.Sleep(50);

            var exception = Assert.Throws<FaultException>(() => client.WaitForFinished(0));
            Assert.Equal("apiKey is required", exception.Message);
        }

        [Fact]
        public void ADocumentIsDownloaded()
        {
            var client = new GetDocumentClient(_service.Address, "api-key");

            client.GetDocument("502");
            Wait(client.WaitForFinished);

            Assert.Equal("statement-april", client.LastDocument.FileName);
            Assert.Equal("xml", client.LastDocument.Extension);
            Assert.Equal("<statement month=\"4\"/>", client.LastDocument.Content);
            // GetDocument itself throws for an empty id, without waiting for any reply.
            Assert.Throws<ArgumentException>(() => client.GetDocument(""));
        }

        [Fact]
        public void BankStatementsBringEachStatementsDocument()
        {
            var client = new GetBankStatementsClient(_service.Address, "api-key");

            client.GetBankStatements("12345678", false);
            Wait(client.WaitForFinished);
            // One document per statement, in the order the statements were added.
            Assert.Equal(new[] { "statement-march", "statement-april" }, client.BankStatements.Documents.Select(d => d.FileName));

            // The same client is reused, and the second call's result replaces BankStatements.
            client.GetBankStatementsWithDateRange("12345678", false, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30));
            Wait(client.WaitForFinished);
            Assert.Equal("statement-april", Assert.Single(client.BankStatements.Documents).FileName);
        }
    }

    public class TransactionParsingTests
    {
        [Fact]
        public void TheTransactionDetailsXmlGivesTransactionsCompaniesBanksAndAddresses()
        {
            var transactions = new TransactionDetailsResponseParser().Parse(File.ReadAllText("transaction-details.xml"));

            // The total is 242.00 while the credit note's gross is -121.00, so TotalAmount is not
            // the signed sum of the documents.
            Assert.Equal(242.00m, transactions.TotalAmount);
            var invoice = transactions.Documents[0];
            // Net 100.00 plus VAT 21.00 gives a gross of 121.00.
            Assert.Equal(new object[] { "PO-77", "1001", new DateTime(2024, 3, 15), "EUR", 100.00m, 21.00m, 121.00m },
                new object[] { invoice.Reference, invoice.Number, invoice.InvoiceDate, invoice.Currency, invoice.TotalNetAmount, invoice.TotalVatAmount, invoice.TotalGrossAmount });
            var line = Assert.Single(invoice.Lines);
            // 4 × 25.00 = 100.00 net at 21%.
            Assert.Equal(new object[] { 1, "4000", "Office supplies", 100.00m, 21.0m, 4, 25.00m, "Paper, A4" },
                new object[] { line.LineNumber, line.LedgerCode, line.BookingReference, line.NetAmount, line.VATPercentage, line.Quantity, line.UnitPrice, line.Description });
            Assert.False(invoice.Company.IsGhost);
            Assert.Equal("Supplier BV", invoice.Company.Name);
            Assert.Equal("3500AA", invoice.Company.PostalAddress.PostalCode);
            Assert.Equal("NL91ABNA0417164300", invoice.Company.Bank.IbanNumber);

            var credit = transactions.Documents[1];
            Assert.Equal(-121.00m, credit.TotalGrossAmount);
            // A document without company data or lines gives a null Company and an empty Lines
            // list, not an error.
            Assert.Null(credit.Company);
            Assert.Empty(credit.Lines);
        }

        /// <summary>
        /// Unclosed XML, a missing transactionDetails and a document element without content all
        /// surface as ParseException.
        /// </summary>
        [Theory]
        [InlineData("<transactions")]
        [InlineData("<transactions><companyAdministration/></transactions>")]
        [InlineData("<transactions><companyAdministration><transactionDetails><numberOfDocuments>1</numberOfDocuments><totalAmount decimals=\"0\" debitCredit=\"D\">1</totalAmount><document name=\"x\" type=\"y\"/></transactionDetails></companyAdministration></transactions>")]
        public void MalformedOrIncompleteXmlIsAParseException(string xml)
        {
            Assert.Throws<ParseException>(() => new TransactionDetailsResponseParser().Parse(xml));
        }

        [Fact]
        public void ATransactionMakesTheRoundTripThroughXml()
        {
            var transaction = new TransactionDetailsResponseParser().Parse(File.ReadAllText("transaction-details.xml")).Documents[0];

            // The cast is needed because GetTransactionFromXml returns a wider type.
            var copy = (Transaction)new TransactionDeserializerClient().GetTransactionFromXml(transaction.ToXml());

            Assert.Equal(transaction.Identifier, copy.Identifier);
            Assert.Equal(transaction.InvoiceDate, copy.InvoiceDate);
            Assert.Equal(transaction.TotalGrossAmount, copy.TotalGrossAmount);
            Assert.Equal("Office supplies", Assert.Single(copy.Lines).BookingReference);
            Assert.Equal("Utrecht", copy.Company.StreetAddress.City);
            Assert.Equal("Example Bank", copy.Company.Bank.BankName);
        }
    }
}
