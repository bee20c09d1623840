using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// DraneTiaCompanyResults returns a new ArrayList copy on each get, so changes to it do not
    /// affect CompanyResults.
    /// </summary>
    public class RegisterCompaniesResult
    {
        public RegisterCompaniesResult()
        {
            CompanyResults = new List<CompanyResult>();
        }

        internal List<CompanyResult> CompanyResults { get; private set; }
        public ArrayList DraneTiaCompanyResults
        {
            get
            {
                return new ArrayList(CompanyResults);
            }
        }

        public string ErrorMessage { get; set; }
    }
}
