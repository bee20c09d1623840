/*
 * Result of a license activation, carrying a certificate as raw bytes.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts;

public class LicenseActivationResult
{
    public byte[] Certificate { get; set; }
}
