/*
 * One row of the active bank accounts report; StartDate is nullable, so a row can have no start
 * date.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Reports;

public class ActiveBankAccountsReportElement
{
    public string BankAccountNumber { get; set; }

    public string CompanyName { get; set; }
        
    public string BankDescription { get; set; }

    public DateTime? StartDate { get; set; }
}
