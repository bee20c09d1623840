/*
 * Maps a license application type to a license reader: GalbemexCore yields a new
 * CoreLicenseReader, and every other value returns null, so callers must check.
 */
using Galbemex.Core.v2.License;

namespace Galbemex.Core.v2
{
    public class LicenseManagerFactory
    {
        internal ILicenseReader CreateLicenseReader(LicenseManager.ApplicationType applicationType)
        {
            ILicenseReader licenseReader = null;
            switch (applicationType)
            {
                case LicenseManager.ApplicationType.GalbemexCore:
                    licenseReader = new CoreLicenseReader();
                    break;
            }
            return licenseReader;
        }
    }
}
