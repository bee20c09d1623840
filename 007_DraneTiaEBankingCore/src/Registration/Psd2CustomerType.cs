/*
 * PSD2 customer categories: self-employed person or legal entity; SelfEmployed is the default.
 */
namespace DraneTia.EBanking.Core.Registration
{
    public enum Psd2CustomerType
    {
        SelfEmployed,

        LegalEntity,
    }
}
