/*
 * Wrapper around a list of Company objects. The list's setter is private, AddCompany rejects null,
 * and Count reads the live list. SyncCompaniesInWeb copies Companies before sending.
 */
using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public sealed class CompaniesList
    {
        public CompaniesList()
        {
            Companies = new List<Company>();
        }

        public IList<Company> Companies { get; private set; }
        public int Count
        {
            get
            {
                return Companies.Count;
            }
        }

        public void AddCompany(Company company)
        {
            if (company == null)
            {
                throw new ArgumentNullException(nameof(company));
            }
            Companies.Add(company);
        }
    }
}
