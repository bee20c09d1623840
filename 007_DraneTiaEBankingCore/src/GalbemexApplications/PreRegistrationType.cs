/*
 * Separates a first registration from a renewal of PSD2 consent.
 */
namespace DraneTia.EBanking.Core.GalbemexApplications
{
    public enum PreRegistrationType
    {
        NewRegistration,
        Psd2ConsentRenewal,
    }
}
