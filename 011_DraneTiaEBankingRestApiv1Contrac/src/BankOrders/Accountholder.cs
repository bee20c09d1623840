/*
 * Account holder of a bank order: name, account number, currency, BIC code and postal address.
 */
using Address = DraneTia.EBanking.Core.BankOrders.Address;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class Accountholder
{
    /// <summary>
    /// Creates an empty Address so callers can set its fields without a null check.
    /// </summary>
    public Accountholder()
    {
        this.Address = new Address();
    }

    public string Name { get; set; }

    public string BankAccountNumber { get; set; }

    public string Currency { get; set; }

    public string BicCode { get; set; }

    public Address Address { get; set; }
}
