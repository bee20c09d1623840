/*
 * Result of account number validation; Valid is zero, the default.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck
{
    public enum AccountNumberValidation
    {
        Valid,
        NotValid
    }
}
