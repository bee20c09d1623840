/*
 * Whether matching used verified or derived data; Verified is the default.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck;

public enum DataUsedForMatching
{
    Verified,
    Derived
}
