/*
 * One row of a report listing active bank accounts, with the company and a bank description.
 */
using System;


namespace DraneTia.EBanking.Core.Reports
{
    public class ActiveBankAccountsReportElement
    {
        public BankAccountNumber BankAccountNumber
        {
            get;
            set;
        }


        public string CompanyName
        {
            get;
            set;
        }


        public string BankDescription
        {
            get;
            set;
        }


        /// <summary>
        /// Nullable, so an account without a known start date carries null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? StartDate
        {
            get;
            set;
        }
    }
}
