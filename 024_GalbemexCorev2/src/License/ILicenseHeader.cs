/*
 * Exposes license identity fields and a check of whether a computer definition matches.
 */
using System;

namespace Galbemex.Core.v2.License {
	public interface ILicenseHeader {
		string ApplicationName { get; }
		string CompanyName { get; }
		DateTime ExpirationDate { get; }
		Guid LicenseGuid { get; }
		bool CheckComputer(string computerDefinition);
	}
}
