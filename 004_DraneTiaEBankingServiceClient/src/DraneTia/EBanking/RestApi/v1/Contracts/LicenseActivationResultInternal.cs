/*
 * Internal contract type carrying a single nullable Certificate string.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts;

internal sealed class LicenseActivationResultInternal
{
    public string? Certificate { get; set; }
}
