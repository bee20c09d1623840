using System;
using System.Threading;
using DraneTia.CytaDor.Shared.ComInterop;
using DraneTia.Net.CytaDorApiClient;

namespace Examples
{
    /// <summary>026 through its host adapter: log on, access right, companies, users, reports.</summary>
    internal static class DraneTiaNetExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: dranetianet SERVER/ APIKEY EMAIL PASSWORD [CONTACTCODE INVOICENUMBER]");
                return 2;
            }
            var host = new DraneTiaNetServiceClient();
            // The cast assumes the default settings are DraneTiaNetSettings. A different type
            // throws before the try block.
            var settings = (DraneTiaNetSettings)new DraneTiaNetSettingsBuilder().GetDefaultSettings();
            settings.Server = args[0];
            settings.ApiKey = args[1];
            try
            {
                var service = (DraneTiaNetService)host.CreateService(host.CreateServiceFactory(settings));
                // Each Call blocks until its End returns, so the calls run strictly one after
                // another. The auth from log on is passed to every later call.
                var auth = Call(cb => service.BeginLogOn(args[2], args[3], cb, null), service.EndLogOn);
                Console.WriteLine("logged on as " + auth.UserId);
                Console.WriteLine("access right mobilescannerdranetia: " + Call(cb => service.BeginCheckAccessRight(auth, cb, null), service.EndCheckAccessRight));
                var companies = Call(cb => service.BeginGetCompanies(auth, 1, cb, null), service.EndGetCompanies);
                foreach (var company in companies)
                {
                    Console.WriteLine($"company {company.Code} {company.Description} ({company.Id})");
                    foreach (var user in Call(cb => service.BeginGetCompanyUsers(auth, company.Id, 1, cb, null), service.EndGetCompanyUsers))
                    {
                        Console.WriteLine($"  user {user.FullName} <{user.EmailAddress}>");
                    }
                    var report = Call(cb => service.BeginGetInputStatusReport(auth, company.Id, cb, null), service.EndGetInputStatusReport);
                    Console.WriteLine($"  input status report: {Convert.FromBase64String(report.Contents).Length} bytes of PDF");
                }
                // The invoice PDF needs both CONTACTCODE and INVOICENUMBER (args 4 and 5). It is
                // asked for the first company only.
                if (args.Length > 5 && companies.Count > 0)
                {
                    var invoice = Call(cb => service.BeginGetInvoicePdf(auth, companies[0].Id, args[4], args[5], cb, null), service.EndGetInvoicePdf);
                    Console.WriteLine($"invoice {args[5]}: {Convert.FromBase64String(invoice.InvoicePdf).Length} bytes of PDF");
                }
                return 0;
            }
            catch (Exception ex)
            {
                var errorData = new ErrorData();
                // Unlike the other examples, the exception is passed as caught, not its base
                // exception.
                host.HandleError(errorData, ex);
                Console.WriteLine($"error {errorData.ErrorNumber}: {errorData.Message ?? ex.Message}");
                return 1;
            }
        }

        // The host's way: Begin with a callback, End once the callback has come.
        private static T Call<T>(Func<AsyncCallback, IAsyncResult> begin, Func<IAsyncResult, T> end)
        {
            // completed is written in the callback before Set, so it is visible once WaitOne
            // returns.
            IAsyncResult completed = null;
            using (var done = new ManualResetEvent(false))
            {
                // If the callback runs synchronously inside begin, the event is already set, and
                // WaitOne returns at once.
                begin(result => { completed = result; done.Set(); });
                // There is no timeout. If the callback never comes, this waits forever.
                done.WaitOne();
            }
            return end(completed);
        }
    }
}
