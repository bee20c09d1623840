using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

/// <summary>
/// Galbemex application details
/// </summary>
public class ApplicationDetails
{
    /// <summary>
    /// An application name such as 'DraneTia eBanking Connector'
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// One or more allowed redirect URIs such as 'https://localhost/callback'
    /// </summary>
    public IEnumerable<string> RedirectUris { get; set; }

    /// <summary>
    /// Optional branding
    /// </summary>
    public ApplicationBranding Branding { get; set; }

    /// <summary>
    /// The URL where the branding preview (HTML) is available.
    /// </summary>
    public string BrandingPreviewUrl { get; set; }
}
