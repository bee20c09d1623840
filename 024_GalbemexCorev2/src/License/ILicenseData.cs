/*
 * Declares how license data gains modules, components and module criteria.
 */
using System;

namespace Galbemex.Core.v2.License {
	public interface ILicenseData {
		bool AddModule(string parentModuleID, int maxCount, DateTime expirationDate);
		bool AddComponentToModule();
		void AddModuleCriteria();
	}
}
