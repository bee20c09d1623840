/*
 * Declares license management. A manager has a settable LicenseSource and an Initialize step, and
 * it hands out LicenseTokens per user and application. It acquires and releases components against
 * a token, and it answers module, component, validity and user-count queries. Readers populate a
 * CoreLicense from a manager, and updaters apply a license file path.
 */
using System.Collections.Generic;

namespace Galbemex.Core.v2.License {
	public interface ILicenseManager {
		string LicenseSource { get; set; }
		ILicenseHeader LicenseHeader { get; }
		List<UserType> UserTypes { get; }
		List<LicenseModule> LicenseModules { get; }

		// Public methods
		void Initialize();
		bool HasModule(string moduleName, string moduleCriteria);
		void ReleaseComponent(string componentId, LicenseToken licenseToken);
		bool HasComponent(string componentID);
		void AquireComponent(string componentId, LicenseToken licenseToken);
		LicenseToken AquireLicenseToken(string user, string applicationName);
		int IsLicenseValid(LicenseToken licenseToken);
		int GetUserCount(string userTypeName);
	}

	public interface ILicenseReader {
		CoreLicense PopulateLicense(LicenseManager licenseData);
	}

	public interface ILicenseUpdater {
		void UpdateLicense(string licenseFilePath);
	}
}
