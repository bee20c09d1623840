/*
 * Account status outcomes; the unset default is Active, not Unknown.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck;

public enum AccountStatus
{
    Active,
    NotSupported,
    InActive,
    NotFound,
    Unknown
}
