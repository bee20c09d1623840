using System;
using System.Globalization;
using DraneTia.CytaDor.Shared.ComInterop;
using Galbemex.DalsaLor;
using Galbemex.DalsaLor.CytaDor;
using Galbemex.DalsaLor.Models;

namespace Examples
{
    /// <summary>005 through its host adapter 033: invoices since a date, their debtor and PDF.</summary>
    internal static class DalsaLorExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: dalsalor BASEADDRESS APIKEY [SINCE yyyy-MM-dd] [STATUSES e.g. 2,8]");
                return 2;
            }
            var host = new DalsaLorServiceClient();
            // The cast assumes the builder's default settings are a DalsaLorSetting. Any other
            // type throws here, before the try block, so the failure is not passed to HandleError.
            var setting = (DalsaLorSetting)new DalsaLorConnectionSettingsBuilder().GetDefaultSettings();
            setting.BaseAddress = args[0];
            try
            {
                var client = (IDalsaLorClient)host.CreateService(host.CreateServiceFactory(setting));
                // Only the exact form yyyy-MM-dd parses, for example 2023-12-31. Anything else
                // throws FormatException, which the catch below reports. With no third argument,
                // null is passed on.
                DateTime? since = args.Length > 2 ? DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture) : (DateTime?)null;
                // args[1] is the API key and goes with every call. Statuses default to an empty
                // string. .Result blocks, and a failure arrives wrapped in an AggregateException.
                var invoices = new DalsaLorInvoiceReader(client).GetInvoicesSince(args[1], args.Length > 3 ? args[3] : string.Empty, since).Result;
                foreach (var message in invoices)
                {
                    Console.WriteLine($"{message.InvoiceCode} {message.Date} {message.CompanyName} {message.Invoice.AmountIncl.ToString(CultureInfo.InvariantCulture)}");
                    foreach (InvoiceLine line in message.Invoice.GetInvoiceLines())
                    {
                        Console.WriteLine($"  {line.Number} x {line.ProductCode} {line.Description} {line.PriceExcl.ToString(CultureInfo.InvariantCulture)}");
                    }
                    var debtor = client.GetDebtor(args[1], message.DebtorCode).Result;
                    Console.WriteLine($"  debtor {debtor.DebtorCode}: {debtor.CompanyName}, {debtor.City}");
                    var pdf = client.DownloadInvoice(args[1], message.InvoiceCode).Result;
                    // The whole PDF is decoded only to count its bytes. Malformed Base64 throws
                    // FormatException.
                    Console.WriteLine($"  pdf {pdf.Filename} ({pdf.MimeType}, {Convert.FromBase64String(pdf.Base64).Length} bytes)");
                }
                Console.WriteLine(invoices.Count + " invoice(s)");
                return 0;
            }
            catch (Exception ex)
            {
                var errorData = new ErrorData();
                // The innermost exception is passed, so HandleError sees the cause rather than the
                // AggregateException from .Result.
                host.HandleError(errorData, ex.GetBaseException());
                Console.WriteLine($"error {errorData.ErrorNumber}: {errorData.Message ?? ex.GetBaseException().Message}");
                return 1;
            }
        }
    }
}
