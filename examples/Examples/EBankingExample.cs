using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;
using DraneTia.EBanking.ServiceClient;

namespace Examples
{
    /// <summary>004: submits a batched payment to the e-banking server and reads the batch status back.</summary>
    internal static class EBankingExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("usage: ebanking BASE-URL CLIENT-CERTIFICATE LICENSE ACCOUNT BATCH-ID AMOUNT [COUNTERPARTY-ACCOUNT]");
                return 2;
            }
            var settings = ServiceFactoryBase.GetDefaultConnectionSettings();
            settings.BaseAddress = new Uri(args[0]);
            // The certificate file is loaded without a password, so a file that needs one throws.
            var factory = new ServiceFactory(settings, new X509Certificate2(args[1]));
            var orders = factory.CreateBankOrderService();
            var request = new BatchedPaymentOrderRequest
            {
                License = args[2],
                Accountholder = new Accountholder { Name = "Example BV", BankAccountNumber = args[3], Currency = "EUR" },
                BatchedPaymentOrder = new BatchedPaymentOrder { BankOrderIdentifier = args[4] },
            };
            var batch = new PaymentOrderBatch { BatchId = args[4], ProcessingDate = DateTime.Today };
            batch.Lines.Add(new BankOrderLine
            {
                Amount = decimal.Parse(args[5], CultureInfo.InvariantCulture),
                CurrencyCode = "EUR",
                AccountNumber = args.Length > 6 ? args[6] : "NL02RABO0123456789",
                CounterpartyName = "Supplier",
                PaymentReference = "example " + args[4],
            });
            request.BatchedPaymentOrder.Batches.Add(batch);

            // There is no catch in this example. GetAwaiter().GetResult() rethrows the original
            // exception, not an AggregateException, and it ends the run.
            orders.SubmitBatchedPaymentOrder(request).GetAwaiter().GetResult();
            Console.WriteLine("submitted batch " + args[4] + " of " + args[5] + " EUR from " + args[3]);
            var status = orders.GetBankOrderBatchStatus(args[2], args[4]).GetAwaiter().GetResult();
            Console.WriteLine("status of batch " + status.BatchIdentifier + ": " + status.Status);
            return 0;
        }
    }
}
