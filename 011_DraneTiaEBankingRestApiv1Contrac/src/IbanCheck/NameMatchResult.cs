/*
 * Outcomes of a name match; the unset default is Match.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck
{
    public enum NameMatchResult
    {
        Match,
        CloseMatch,
        NoMatch,
        CouldNotMatch,
        NameToShort
    }
}
