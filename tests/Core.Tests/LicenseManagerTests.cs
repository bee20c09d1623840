using System;
using System.IO;
using Galbemex.Core.v2.License;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The local licence manager refuses every file here: none of them carries a key that matches
    /// its content, and no such key is made.
    /// </summary>
    public sealed class LicenseManagerTests : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        public void Dispose() => File.Delete(_file);

        private static LicenseManager Manager => (LicenseManager)LicenseManager.GetLicenseManager();

        private int Check(string licenseSource)
        {
            Manager.LicenseSource = licenseSource;
            Manager.Initialize();
            return Manager.IsLicenseValid(Manager.AquireLicenseToken("user", "DraneTia"));
        }

        private string LicenseXml(string keyAttribute) =>
            "<License xmlns=\"http://www.galbemex.no\"" + keyAttribute + ">" +
            "<licenseHeader companyName=\"Acme\" applicationName=\"DraneTia\" expirationDate=\"" + DateTime.Now.AddDays(30).ToString("s") + "\" licenseGuid=\"" + Guid.Empty + "\" checkCentralLicense=\"false\" />" +
            "<UserTypes /><LicenseModules><LicenseModule name=\"Payroll\" /></LicenseModules></License>";

        [Fact]
        public void MissingLicense_IsRefused()
        {
            Assert.Equal(int.MinValue, Check(Path.Combine(Path.GetTempPath(), "no-such-licence.xml")));
            Assert.Null(Manager.LicenseHeader);
            Assert.False(Manager.HasModule("Payroll", null));
        }

        [Fact]
        public void LicenseWithoutKey_IsRefused()
        {
            File.WriteAllText(_file, LicenseXml(""));

            Assert.Equal(int.MinValue, Check(_file));
        }

        [Fact]
        public void LicenseWithWrongKey_IsRefused()
        {
            File.WriteAllText(_file, LicenseXml(" key=\"0123456789ABCDEF0123456789ABCDEF01234567\""));

            Assert.Equal(int.MinValue, Check(_file));
            Assert.False(Manager.HasModule("Payroll", null));
        }

        [Fact]
        public void LicenseWithDocumentType_IsRefused()
        {
            File.WriteAllText(_file, "<!DOCTYPE License [<!ENTITY e \"x\">]>" + LicenseXml(" key=\"00\""));

            Assert.Equal(int.MinValue, Check(_file));
        }
    }
}
