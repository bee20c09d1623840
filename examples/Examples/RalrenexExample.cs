using System;
using DraneTia.Ralrenex;

namespace Examples
{
    /// <summary>019: downloads the transaction details of a KvK number from the Ralrenex service, as the host does.</summary>
    internal static class RalrenexExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ralrenex https://127.0.0.1:PORT/ KVKNUMBER [APIKEY]");
                return 2;
            }
            // Applies the same certificate trust as the sbr example, for the port of this address.
            SbrPortalExample.TrustStandIn(new Uri(args[0]));
            var client = new GetTransactionsClient(args[0], args.Length > 2 ? args[2] : "example-key");
            client.GetTransactionDetails(args[1], false);
            // The loop only ends when WaitForFinished returns true. There is no overall limit on
            // how long it waits.
            while (!client.WaitForFinished(100))
            {
            }
            Console.WriteLine("response code: " + client.LastResponseCode);
            Console.WriteLine("documents: " + client.LastTransactions.NumberOfDocuments + ", total " + client.LastTransactions.TotalAmount);
            foreach (var transaction in client.LastTransactions.Documents)
            {
                // Company may be null, which prints "no organization".
                Console.WriteLine("  {0} {1} {2:yyyy-MM-dd} {3} {4} ({5} lines, {6})", transaction.Identifier, transaction.Type, transaction.InvoiceDate,
                    transaction.Currency, transaction.TotalGrossAmount, transaction.Lines.Count, transaction.Company?.Name ?? "no organization");
            }
            return 0;
        }
    }
}
