/*
 * Carries the user and application name of a license request; IsLicenseValid checks
 * ApplicationName against the loaded license header.
 */
namespace Galbemex.Core.v2.License
{
	public class LicenseToken
	{
		internal string TokenID { get; set; } = "";
		internal string LicenseUser { get; set; } = "";
		internal string UserType { get; set; } = "";
		internal string ApplicationName { get; set; } = "";

		public LicenseToken(string licenseUser, string applicationName)
		{
			this.LicenseUser = licenseUser;
			this.ApplicationName = applicationName;
		}
	}
}
