/*
 * A bank order line extended with mandate contract data, which the constructor creates empty.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class DirectDebitLine : BankOrderLine
{
    public DirectDebitLine()
    {
        this.Contract = new DirectDebitLineContract();
    }

    public DirectDebitLineContract Contract { get; set; }
}
