using System;
using DraneTia.Net.CommunicationService.Client;

namespace Examples
{
    /// <summary>021: checks the connection to the communication service and registers companies with the gateway.</summary>
    internal static class CommunicationClientExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: communicationclient SERVICE_URL SERIAL GATEWAY_URL CODE=DESCRIPTION...");
                return 2;
            }
            var client = new DraneTiaNetClient();
            // Only printed: registration goes ahead even when the connection check fails.
            Console.WriteLine("connection: " + client.CanConnect(args[0], "1.0", args[1]));

            var companies = new CompaniesList();
            for (int i = 3; i < args.Length; i++)
            {
                // Splits at the first '=' only, so a description may itself contain '='. Without
                // '=', the code doubles as the description.
                var parts = args[i].Split(new[] { '=' }, 2);
                companies.AddCompany(new Company { Code = parts[0], Description = parts.Length > 1 ? parts[1] : parts[0] });
            }
            var result = client.RegisterCompanies(new RequestSettings { AcsBaseAddress = args[2] }, companies);
            // A non-null ErrorMessage means the whole call failed; failures of single companies
            // appear per result instead.
            if (result.ErrorMessage != null)
            {
                Console.WriteLine("error: " + result.ErrorMessage);
                return 1;
            }
            foreach (CompanyResult company in result.DraneTiaCompanyResults)
            {
                // Registered takes precedence over deleted; otherwise the company's own error
                // message is shown.
                Console.WriteLine(company.CompanyCode + ": " + (company.IsRegistered ? "registered" : company.IsDeleted ? "deleted" : company.ErrorMessage));
            }
            return 0;
        }
    }
}
