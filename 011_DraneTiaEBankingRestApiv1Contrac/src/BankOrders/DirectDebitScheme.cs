/*
 * Direct debit schemes; Regular is zero and therefore the default.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public enum DirectDebitScheme
{
    Regular,

    BusinessToBusiness
}
