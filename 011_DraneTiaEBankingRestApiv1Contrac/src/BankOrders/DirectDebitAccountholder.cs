/*
 * Account holder for direct debits, adding the creditor id to the base fields.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class DirectDebitAccountholder : Accountholder
{
    public string CreditorId { get; set; }
}
