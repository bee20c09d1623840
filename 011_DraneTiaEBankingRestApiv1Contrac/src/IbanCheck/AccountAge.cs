/*
 * Age bands for an account; Unknown comes last, so the unset default of zero is LessThanOneWeek.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck;

public enum AccountAge
{
    LessThanOneWeek,
    OneWeekToOneMonth,
    OneMonthToThreeMonth,
    ThreeMonthToSixMonth,
    SixMonthToOneYear,
    GreaterThanOneYear,
    Unknown
}
