/*
 * Pre-check outcome for a payment; the unset default is Pass.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.IbanCheck
{
    public enum PaymentPreValidation
    {
        Pass,
        WillFail,
        Warning
    }
}
