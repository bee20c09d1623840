/*
 * Branding for an application: its name, color and logo bytes.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class ApplicationBranding
{
    public string Name { get; set; }

    public string Color { get; set; }

    public byte[] Logo { get; set; }

    /// <summary>
    /// Counts as branded only when the name and color are non-empty and the logo has at least one
    /// byte.
    /// </summary>
    public bool IsBranded =>
        !string.IsNullOrEmpty(Name) &&
        !string.IsNullOrEmpty(Color) &&
        Logo is not null &&
        Logo.Length > 0;
}
