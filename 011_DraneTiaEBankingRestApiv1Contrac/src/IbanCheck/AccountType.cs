/*
 * Account holder kinds; the unset default is NaturalPerson, not Unknown.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck;

public enum AccountType
{
    NaturalPerson,
    Organization,
    Unknown
}
