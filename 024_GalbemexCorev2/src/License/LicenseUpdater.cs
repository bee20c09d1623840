/*
 * Implements ILicenseUpdater for a license file path; its only method, UpdateLicense, throws an
 * Exception on every call.
 */
using System;
using Galbemex.Core.v2.Configuration;
using Galbemex.Core.v2.Text;
using Galbemex.Core.v2.Diagnostics.Log;

namespace Galbemex.Core.v2.License
{
	public class LicenseUpdater : ILicenseUpdater
	{
		#region ILicenseUpdater Members

		public void UpdateLicense(string licenseFilePath)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
