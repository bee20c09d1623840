/*
 * Turns an XML transactions response into a Transactions object: first the document count and
 * total amount from transactionDetails, then one Transaction per document element with its header,
 * totals, lines and optional company. The public Parse loads the text once and runs the two steps
 * in that order against the same Transactions instance. Every step wraps its reads in the private
 * Parse(Action) helper, so a missing element (a NullReferenceException from chained Element calls)
 * or an unparseable number becomes a ParseException. The two ParseName overloads look up an item
 * by its name attribute and pass its text or the element itself to a setter, skipping absent
 * items.
 */
using DraneTia.Ralrenex.DataEntities;
using DraneTia.Ralrenex.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Parser for Transactions.
    /// </summary>
    public sealed class TransactionDetailsResponseParser : ITransactionDetailsResponseParser
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionDetailsResponseParser"/> class.
        /// </summary>
        public TransactionDetailsResponseParser()
        {
        }

        /// <summary>
        /// Parses the specified XML data.
        /// </summary>
        /// <param name="xmlData">The XML data.</param>
        /// <returns>
        /// The transactions.
        /// </returns>
        /// <exception cref="ParseException">If parse fails.</exception>
        public Transactions Parse(string xmlData)
        {
            // Created up front so both steps fill the same instance; on any failure an exception
            // leaves this method and the partly filled object is never returned.
            var transactions = new Transactions();

            try
            {
                var xdocument = XDocument.Parse(xmlData);
                // Details run before documents, and both walk the same
                // transactions/companyAdministration/transactionDetails path, so a document with
                // that path missing fails in this first step.
                ParseTransactionsDetails(xdocument, transactions);
                ParseDocuments(xdocument, transactions);
            }
            catch (XmlException ex)
            {
                // Malformed XML from XDocument.Parse is reported as ParseException too, keeping
                // the XmlException as the inner exception.
                throw new ParseException(string.Format(CultureInfo.CurrentCulture, Resources.ExceptionParseFailed, ex.Message), ex);
            }

            return transactions;
        }

        /// <summary>
        /// Parses the transactions details element.
        /// </summary>
        /// <param name="xdocument">The xdocument.</param>
        /// <param name="transactions">The transactions.</param>
        private static void ParseTransactionsDetails(XDocument xdocument, Transactions transactions)
        {
            Parse(() =>
            {
                // Element returns null for a missing child, so any absent level throws
                // NullReferenceException on the next call, which the surrounding Parse converts.
                var xtransactionDetails = xdocument.Element("transactions").Element("companyAdministration").Element("transactionDetails");
                // Invariant integer parsing: "12" gives 12, but "1,200" throws because thousands
                // separators are not allowed by the default style.
                transactions.NumberOfDocuments = int.Parse(xtransactionDetails.Element("numberOfDocuments").Value, CultureInfo.InvariantCulture);
                transactions.TotalAmount = AmountParser.ParseAmount(xtransactionDetails.Element("totalAmount"));
            });
        }

        /// <summary>
        /// Parses the documents.
        /// </summary>
        /// <param name="xdocument">The xdocument.</param>
        /// <param name="transactions">The transactions.</param>
        private static void ParseDocuments(XDocument xdocument, Transactions transactions)
        {
            var documents = new List<XElement>();
            // An empty Elements result gives zero documents, and the count is never compared with
            // NumberOfDocuments read earlier.
            Parse(() => documents = xdocument.Element("transactions").Element("companyAdministration").Element("transactionDetails")
                .Elements("document").ToList());
            foreach (var document in documents)
            {
                var transaction = new Transaction();
                // Each step fills different properties of the same Transaction, and it is only
                // added to Documents after all four succeed.
                ParseHeader(document, transaction);
                ParseTotals(document, transaction);
                ParseLines(document, transaction);
                ParseCompany(document, transaction);
                transactions.Documents.Add(transaction);
            }
        }

        /// <summary>
        /// Parses the totals.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="transaction">The transaction.</param>
        private static void ParseTotals(XElement document, Transaction transaction)
        {
            Parse(() =>
            {
                // A document with no total element fails here; an item without a name attribute
                // also throws inside the predicate.
                var items = document.Element("total").Elements("item");
                transaction.TotalNetAmount = AmountParser.ParseAmount(items.FirstOrDefault(i => i.Attribute("name").Value == "netAmount"));
                transaction.TotalVatAmount = AmountParser.ParseAmount(items.FirstOrDefault(i => i.Attribute("name").Value == "vatAmount"));
                transaction.TotalGrossAmount = AmountParser.ParseAmount(items.FirstOrDefault(i => i.Attribute("name").Value == "grossAmount"));
            });
        }

        /// <summary>
        /// Parses the header.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        private static Transaction ParseHeader(XElement document, Transaction transaction)
        {
            Parse(() =>
            {
                // These three attributes are required; any one missing makes the whole document
                // fail.
                transaction.Identifier = document.Attribute("identifier").Value;
                transaction.Name = document.Attribute("name").Value;
                transaction.Type = document.Attribute("type").Value;
                var items = document.Element("header").Elements("item");
                // Header items that are absent leave the property at its default instead of
                // failing.
                ParseName(items, "Reference", (p) => transaction.Reference = p);
                ParseName(items, "Number", (p) => transaction.Number = p);
                // Invariant culture is used so the parsed date does not depend on the host
                // machine's culture settings.
                ParseName(items, "Date", (p) => transaction.InvoiceDate = DateTime.Parse(p, CultureInfo.InvariantCulture));
                ParseName(items, "Organization", (p) => transaction.Organization = p);
                ParseName(items, "Currency", (p) => transaction.Currency = p);
                ParseName(items, "VoucherType", (p) => transaction.VoucherType = p);
            });
            // Returns the same instance it was given; ParseDocuments ignores the return value.
            return transaction;
        }

        /// <summary>
        /// Parses the lines.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="transaction">The transaction.</param>
        private static void ParseLines(XElement document, Transaction transaction)
        {
            var rows = new List<XElement>();
            // Only row elements directly under the document are read, not rows nested deeper.
            Parse(() => rows = document.Elements("row").ToList());

            foreach (var row in rows)
            {
                var line = ParseLine(row);
                transaction.Lines.Add(line);
            }
        }

        /// <summary>
        /// Parses the line.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        private static TransactionLine ParseLine(XElement row)
        {
            var line = new TransactionLine();
            Parse(() =>
            {
                // This call has its own Parse wrapper, so a ParseException raised inside it is
                // caught by the outer Parse here and wrapped a second time.
                ParseLineAmounts(row, line);
                // lineNumber is a required attribute parsed with invariant rules.
                line.LineNumber = int.Parse(row.Attribute("lineNumber").Value, CultureInfo.InvariantCulture);
                var items = row.Elements("item");
                // The lambda's parameter type selects the XElement overload, because ledgerCode is
                // read from the item's attribute; a Booking Reference item without ledgerCode
                // throws.
                ParseName(items, "Booking Reference", (XElement c) =>
                {
                    line.LedgerCode = c.Attribute("ledgerCode").Value;
                    line.BookingReference = c.Value;
                });
                // WeightParser divides by ten to the power of the decimals attribute, e.g. text
                // "12500" with decimals "3" gives 12.5.
                ParseName(items, "Weight", (XElement c) => line.Weight = WeightParser.ParseWeight(c));
                ParseName(items, "UnitPrice", (XElement c) => line.UnitPrice = PriceParser.ParsePrice(c));
                ParseName(items, "Discount", (XElement c) => line.Discount = PriceParser.ParsePrice(c));
                ParseName(items, "Quantity", (XElement c) => line.Quantity = QuantityParser.ParseQuantity(c));
                // A string lambda selects the overload that passes only the item's text.
                ParseName(items, "Description", (string c) => line.Description = c);
                ParseName(items, "Dossier", (string c) => line.Dossier = c);
                ParseName(items, "ArticleCode", (string c) => line.ArticleCode = c);
            });

            return line;
        }

        /// <summary>
        /// Parses the line amounts.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="line">The line.</param>
        private static void ParseLineAmounts(XElement row, TransactionLine line)
        {
            Parse(() =>
            {
                var items = row.Elements("item");
                ParseName(items, "Net Amount", (XElement c) => line.NetAmount = AmountParser.ParseAmount(c));
                ParseName(items, "VAT Percentage", (XElement c) => line.VATPercentage = PercentageParser.ParsePercentage(c));
                ParseName(items, "VAT Amount", (XElement c) => line.VATAmount = AmountParser.ParseAmount(c));
            });
        }

        /// <summary>
        /// Parses the company.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="transaction">The transaction.</param>
        private static void ParseCompany(XElement document, Transaction transaction)
        {
            Company company = null;
            Parse(() =>
            {
                // Attributes are counted across all organization elements; if there are none, or
                // none carry attributes, the company stays null rather than failing.
                if (document.Elements("organization").Attributes().Count() > 0)
                {
                    company = new Company();

                    // Only the first organization element is read even if several exist.
                    var organization = document.Element("organization");
                    company.Identifier = organization.Attribute("identifier").Value;
                    // Anything other than exactly "N" counts as a ghost, so "Y" and also lowercase
                    // "n" give true.
                    company.IsGhost = organization.Attribute("isGhost").Value != "N";
                    // These child elements are all required; a missing one throws and the document
                    // fails.
                    company.Name = organization.Element("name").Value;
                    company.StreetAddress = new Address(organization.Element("streetAddress"));
                    company.PostalAddress = new Address(organization.Element("postalAddress"));
                    company.IsoCountry = organization.Element("isoCountry").Value;
                    company.PhoneNumber = organization.Element("phoneNumber").Value;
                    company.MobileNumber = organization.Element("mobileNumber").Value;
                    company.FaxNumber = organization.Element("faxNumber").Value;
                    company.Email = organization.Element("email").Value;
                    company.WebsiteUrl = organization.Element("websiteUrl").Value;
                    company.ChamberOfCommerce = organization.Element("chamberOfCommerce").Value;
                    company.TaxRegistrationNr = organization.Element("taxRegistrationNr").Value;
                    // The bank element alone is optional; without it Bank is left unset.
                    if (organization.Element("bank") != null)
                    {
                        company.Bank = new Bank(organization.Element("bank"));
                    }
                }
            });
            // Assigned even when null, so callers must handle a transaction without a company.
            transaction.Company = company;
        }

        #region ========================= Private methods ==================================

        /// <summary>
        /// Executes the parse.
        /// </summary>
        /// <param name="action">The action.</param>
        private static void Parse(Action action)
        {
            // Catches every exception type, including ParseException from nested calls, so errors
            // from nested steps arrive wrapped more than once, with the message built from
            // Resources.ExceptionParseFailed each time.
            try
            {
                action.Invoke();
            }
            catch (Exception e)
            {
                throw new ParseException(string.Format(CultureInfo.CurrentCulture, Resources.ExceptionParseFailed, e.Message), e);
            }
        }

        /// <summary>
        /// Parses the name.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="name">The name.</param>
        /// <param name="action">The action.</param>
        private static void ParseName(IEnumerable<XElement> items, string name, Action<string> action)
        {
            // The first match wins and the search stops there; an item missing its name attribute
            // throws only if it is reached before a match.
            var value = items.FirstOrDefault(i => i.Attribute("name").Value == name);
            if (value != null)
            {
                // Value joins all descendant text of the item, which is what the string setters
                // receive.
                action.Invoke(value.Value);
            }
        }

        /// <summary>
        /// Parses the name.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="name">The name.</param>
        /// <param name="action">The action.</param>
        private static void ParseName(IEnumerable<XElement> items, string name, Action<XElement> action)
        {
            var value = items.FirstOrDefault(i => i.Attribute("name").Value == name);
            if (value != null)
            {
                // The whole element is passed so parsers can read attributes such as decimals or
                // ledgerCode alongside the text.
                action.Invoke(value);
            }
        }
        #endregion
    }
}
