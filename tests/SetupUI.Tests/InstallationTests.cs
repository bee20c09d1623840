/*
 * Tests how the setup UI detects installed instances, packs product codes, builds instance
 * transforms and handles versions. The registry test writes uninstall and upgrade-code entries
 * into the 64-bit local machine view, plus a temporary folder per test instance, and Dispose
 * deletes all of them whether or not a test created them. The transform test opens the generated
 * file as a compound file, picks its streams by name length and content, and checks the strings
 * stored in them. The version tests cover parsing, licence strings, ordering and display text of
 * ApplicationVersion.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DraneTiaSetupUI;
using Microsoft.Win32;
using OpenMcdf;
using Xunit;

namespace SetupUI.Tests
{
    public class InstallationTests : IDisposable
    {
        private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string UpgradeCodes = @"SOFTWARE\Classes\Installer\UpgradeCodes\";
        /// <summary>
        /// Opened in the 64-bit view, so keys land in the same place whatever the bitness of the
        /// test process.
        /// </summary>
        private readonly RegistryKey _machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
        /// <summary>
        /// A new product code per test instance; its braced form names the communication service's
        /// uninstall key.
        /// </summary>
        private readonly Guid _acsProduct = Guid.NewGuid();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            foreach (var key in new[] { Uninstall + "{DT-TEST-1}", Uninstall + "{DT-TEST-2}", Uninstall + _acsProduct.ToString("B"), UpgradeCodes + "F43B8F8DC56AB2B40AA103B923FEFCC4" })
                _machine.DeleteSubKeyTree(key, false);
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        private void AddUninstallKey(string name, string productGuid, string version, string location)
        {
            using (var key = _machine.CreateSubKey(Uninstall + name))
            {
                key.SetValue("DisplayName", "DraneTia");
                key.SetValue("DisplayVersion", version);
                key.SetValue("InstallLocation", location);
                if (productGuid != null) key.SetValue("ProductGuid", productGuid);
            }
        }

        [Fact]
        public void InstalledInstancesAndTheCommunicationServiceAreFoundInTheRegistry()
        {
            Directory.CreateDirectory(_folder);
            // The executable is written empty; only its presence in the folder matters to this
            // test.
            File.WriteAllText(Path.Combine(_folder, "cytador.exe"), "");
            // Two registrations of one folder count as two instances; the newer one is listed.
            AddUninstallKey("{DT-TEST-1}", "{3f9e0324-807c-4c84-8f5a-9ad4c422b73e}", "10.0.1", _folder);
            AddUninstallKey("{DT-TEST-2}", "{3f9e0324-807c-4c84-8f5a-9ad4c422b73e}", "10.1.2", _folder);
            // This entry has no ProductGuid and a location outside the temporary folder, and it is
            // tied to the upgrade code by the key written next.
            AddUninstallKey(_acsProduct.ToString("B"), null, "3.2.0", "/opt/acs");
            using (var key = _machine.CreateSubKey(UpgradeCodes + "F43B8F8DC56AB2B40AA103B923FEFCC4"))
                key.SetValue(DraneTiaSetupUI.Registry.ConvertToRegistryFormat(_acsProduct), "");
            var process = new MainWindowProcess(new FakeMainWindow(), new InstalledApplications(new DraneTiaSetupUI.Registry(), new FileSystem()),
                new InstanceTransforms(), new FileSystem(), new FakeServiceControllerFactory(), new DraneTiaLicense(new FileSystem()));

            var installed = process.GetInstalledDraneTias();
            var services = process.GetInstalledCommunicationServices();

            Assert.Equal("10.1.2", Assert.Single(installed).DisplayVersion);
            Assert.Equal(2, process.GetNextInstanceNumber());
            var service = Assert.Single(services);
            Assert.Equal("/opt/acs", service.InstallLocation);
            Assert.Equal(_acsProduct, service.ProductCode);
        }

        [Fact]
        public void ProductCodesArePackedAsTheInstallerKeepsThem()
        {
            var code = new Guid("{D8F8B34F-A65C-4B2B-A01A-309B32EFCF4C}");

            // Packing example: the first group D8F8B34F is reversed to F43B8F8D, A65C and 4B2B
            // likewise become C56A and B2B4, and each byte of the last groups has its two hex
            // digits swapped: A01A to 0AA1, 309B32EFCF4C to 03B923FEFCC4.
            Assert.Equal("F43B8F8DC56AB2B40AA103B923FEFCC4", DraneTiaSetupUI.Registry.ConvertToRegistryFormat(code));
            Assert.Equal(code, DraneTiaSetupUI.Registry.ConvertFromRegistryFormat("F43B8F8DC56AB2B40AA103B923FEFCC4"));
        }

        [Theory]
        [InlineData("DraneTia")]
        [InlineData("Dränetia")]
        public void TheInstanceTransformRenamesTheProductForANewInstance(string displayName)
        {
            var package = new PackageInformation { DisplayName = displayName, ProductCode = "{11111111-2222-3333-4444-555555555555}", UpgradeCode = "{AAAAAAAA-2222-3333-4444-555555555555}", Version = "10.1.203" };
            var newCode = new Guid("{99999999-2222-3333-4444-555555555555}");
            // A fixed UTC time makes the input repeatable; it is passed as the file-time number in
            // text form.
            long fileTime = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc).ToFileTime();

            // Instance number 2 adds the " (2)" suffix to the product name.
            string path = new InstanceTransforms().GetInstanceTransform(package, newCode, 2, fileTime.ToString());
            try
            {
                using (var root = RootStorage.OpenRead(path))
                {
                    var names = root.EnumerateEntries().Select(e => e.Name).ToList();
                    // Code page 1252, as the string pool's header says; the pool's lengths add up to the data's bytes.
                    Encoding codePage = Encoding.GetEncoding(1252);
                    // Among the streams with 7-character names, the one holding the strings is the
                    // one over 20 bytes long.
                    byte[] data = Read(root, names.Single(n => n.Length == 7 && ReadLength(root, n) > 20));
                    Assert.Equal("ProductCode{99999999-2222-3333-4444-555555555555}ProductName" + displayName + " (2)", codePage.GetString(data));
                    byte[] pool = Read(root, names.Single(n => n.Length == 7 && ReadLength(root, n) >= 2 && BitConverter.ToUInt16(Read(root, n), 0) == 1252));
                    // For "DraneTia" the data is 11 + 38 + 11 + 12 = 72 bytes: "ProductCode", the
                    // braced GUID, "ProductName" and "DraneTia (2)". The four 16-bit values at
                    // offsets 4, 8, 12 and 16 must add up to that.
                    Assert.Equal(data.Length, Enumerable.Range(1, 4).Sum(i => BitConverter.ToUInt16(pool, i * 4)));

                    string summary = codePage.GetString(Read(root, "\u0005SummaryInformation"));
                    // The summary lists the old product code and version, the new product code and
                    // version, and the upgrade code, separated by semicolons.
                    Assert.Contains("{11111111-2222-3333-4444-555555555555}10.1.203;{99999999-2222-3333-4444-555555555555}10.1.203;{AAAAAAAA-2222-3333-4444-555555555555}", summary);
                    Assert.Contains("This installer database contains the logic and data required to install " + displayName + ".", summary);
                }
            }
            finally
            {
                // The transform file is removed even when an assertion fails.
                File.Delete(path);
            }
        }

        private static long ReadLength(RootStorage root, string name)
        {
            // Opens the stream only for its length, so streams can be picked without reading them.
            using (var stream = root.OpenStream(name)) return stream.Length;
        }

        private static byte[] Read(RootStorage root, string name)
        {
            using (var stream = root.OpenStream(name))
            {
                // The buffer is sized to the whole stream and filled by one Read.
                var bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }

        [Fact]
        public void VersionsAreParsedComparedAndShown()
        {
            var installing = ApplicationVersion.FromDisplayVersion("9.0.503");
            // "9.0.503" splits into major 9, minor 0, and a third part whose 5 becomes the letter
            // E and whose 03 becomes service pack 3.
            Assert.Equal(new object[] { 9, 0, "E", 3 }, new object[] { installing.Major, installing.Minor, installing.Minor2, installing.ServicePack });
            Assert.Equal("90E00", installing.ToLicenseVersion());
            Assert.Equal("1001B0300", new ApplicationVersion { Major = 10, Minor = 1, Minor2 = "B", Revision = 3 }.ToLicenseVersion());
            // Major 24 is shown as the year 2024, followed by the letter and the revision, without
            // the service pack.
            Assert.Equal("2024.1B revision 3", new ApplicationVersion { Major = 24, Minor = 1, Minor2 = "B", Revision = 3, ServicePack = 2 }.LicenseVersionDescription);

            var older = ApplicationVersion.FromDisplayVersion("9.0.402");
            Assert.True(older < installing);
            Assert.True(installing > older);
            Assert.False(installing < installing);
            // Major, minor and letter are equal, so the service pack decides: 2 is below 3.
            Assert.True(ApplicationVersion.FromDisplayVersion("9.0.502") < installing);
            Assert.True(installing.Equals(ApplicationVersion.FromDisplayVersion("9.0.503")));
            // Versions that differ only in service pack count as the same revision.
            Assert.True(installing.IsIdenticalRevisionVersion(ApplicationVersion.FromDisplayVersion("9.0.501")));
            // The service pack is shown as a letter, 3 as C.
            Assert.Equal("9.0E Service Pack C", installing.ToString());
        }

        [Fact]
        public void TwoPartVersionsCompareWithoutALetter()
        {
            var version = ApplicationVersion.FromDisplayVersion("24.1");
            Assert.True(version.Equals(ApplicationVersion.FromDisplayVersion("24.1")));
            // A two-part version has no letter or service pack and sorts below the same major and
            // minor with a third part.
            Assert.True(version < ApplicationVersion.FromDisplayVersion("24.1.203"));
        }
    }
}
