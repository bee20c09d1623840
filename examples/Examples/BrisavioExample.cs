using System;
using DraneTia.Brisavio2;

namespace Examples
{
    /// <summary>028: lists the Brisavio companies, the salary runs of the first, and one journal.</summary>
    internal static class BrisavioExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: brisavio COMPANYSERVICEURL USER TOKEN DOMAIN YEAR [Company|CostCenter|Department|Employee]");
                return 2;
            }
            // The cast assumes the default settings are BrisavioConnectionSettings; any other type
            // throws InvalidCastException.
            var settings = (BrisavioConnectionSettings)new ConnectionSettingsBuilder().GetDefaultSettings();
            // The constructor takes user, token, service URL, domain, which is not the
            // command-line order.
            var client = new BrisavioCompanyClient(args[1], args[2], args[0], args[3], settings);
            int year = int.Parse(args[4]);

            var companies = client.GetAllCompanies();
            if (companies.ErrorNumber != (int)ErrorNumber.NoError)
            {
                Console.WriteLine($"error {companies.ErrorNumber}: {companies.ErrorMessage}");
                return 1;
            }
            DraneTia.Brisavio2.Dto.Company first = null;
            // Result is an untyped ArrayList; every element must be a Company or the cast throws.
            foreach (DraneTia.Brisavio2.Dto.Company company in (System.Collections.ArrayList)companies.Result)
            {
                first = first ?? company;
                Console.WriteLine($"company {company.Id} {company.Number} {company.Name} ({company.SalaryDeclarationPeriod})");
            }
            // With no companies there is nothing further to list, so this still counts as success.
            if (first == null)
            {
                return 0;
            }
            DraneTia.Brisavio2.Dto.RunInfo run = null;
            // A null run list is treated as empty, so a company without runs ends with exit code 0
            // instead of throwing.
            foreach (DraneTia.Brisavio2.Dto.RunInfo info in (System.Collections.ArrayList)client.GetSalaryRuns(first.Id, year).Result ?? new System.Collections.ArrayList())
            {
                run = run ?? info;
                Console.WriteLine($"run {info.Id} {info.Description} periods {info.PeriodStart}-{info.PeriodEnd} {(info.IsLocked ? "locked" : "open")}");
            }
            if (run == null)
            {
                return 0;
            }
            // The comparison is case-sensitive. Any unrecognised grouping, including a miscased
            // one, falls back to the company journal.
            var by = args.Length > 5 ? args[5] : "Company";
            var journal = by == "CostCenter" ? client.GetJournalXmlByCostCenter(first.Id, run.Id, year)
                : by == "Department" ? client.GetJournalXmlByDepartment(first.Id, run.Id, year)
                : by == "Employee" ? client.GetJournalXmlByEmployee(first.Id, run.Id, year)
                : client.GetJournalXmlByCompany(first.Id, run.Id, year);
            // A journal error is printed but the exit code stays 0.
            Console.WriteLine(journal.ErrorNumber == (int)ErrorNumber.NoError ? journal.Result : $"error {journal.ErrorNumber}: {journal.ErrorMessage}");
            return 0;
        }
    }
}
