using System;
using DraneTia.Infoline.RedirectorClient;
using DraneTia.Infoline.RedirectorClient.CytaDor;

namespace Examples
{
    /// <summary>022 through its host adapter 008: the redirector link and one page of licence usage.</summary>
    internal static class InfolineExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: infoline BASEADDRESS USER SECRET SERIAL [PAGE [ROWS]]");
                return 2;
            }
            var host = new InfolineServiceClient();
            var setting = (InfolineSetting)new InfolineSettingsBuilder().GetDefaultSettings();
            setting.BaseAddress = args[0];
            try
            {
                var client = (InfolineClient)host.CreateService(host.CreateServiceFactory(setting));
                // LicenseName is given the serial as well.
                Console.WriteLine("link: " + client.GetUrl(new InfolineGetUrlArgs
                {
                    Serial = args[3], Product = "DraneTia", Version = "1.0", Language = "nl", User = args[1], LicenseName = args[3],
                    Vendors = string.Empty, OfficeVersion = string.Empty, LastUseAdvisor = DateTime.Today,
                }));
                var page = client.GetLicense(new LicenseRequest
                {
                    Username = args[1], Secret = args[2], SerialNumber = args[3],
                    Page = args.Length > 4 ? int.Parse(args[4]) : 1, Rows = args.Length > 5 ? int.Parse(args[5]) : 10,
                }).Result;
                // A null page is a normal outcome: no logs, and exit code 0.
                if (page == null)
                {
                    Console.WriteLine("no usage logs");
                    return 0;
                }
                Console.WriteLine($"page {page.PageNumber} of {page.PageCount}, {page.TotalRowCount} log(s) in all");
                foreach (var log in page.Rows)
                {
                    Console.WriteLine($"  {log.LogDateTime:yyyy-MM-dd HH:mm} {log.Version} administrations {log.NumberOfAdministrations}, invoices {log.NumberOfProcessedInvoices}");
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The full name is needed because this file has no using for ComInterop.
                var errorData = new DraneTia.CytaDor.Shared.ComInterop.ErrorData();
                // The base exception unwraps the AggregateException thrown by .Result.
                host.HandleError(errorData, ex.GetBaseException());
                Console.WriteLine($"error {errorData.ErrorNumber}: {errorData.Message ?? ex.GetBaseException().Message}");
                return 1;
            }
        }
    }
}
