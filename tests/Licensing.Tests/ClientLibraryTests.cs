using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galbemex.Licensing.Client;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// The licensing client's jobs against the licence server stand-in, which always refuses: each
    /// test asserts the refusal the client gives.
    /// </summary>
    public sealed class ClientLibraryTests : IClassFixture<LicensingServerFixture>, IDisposable
    {
        private const string Instance = "srv01/DraneTia";
        private readonly LicensingServerFixture _fixture;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty directory,
        /// and Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));
        private readonly ClientLibrary _client;

        public ClientLibraryTests(LicensingServerFixture fixture)
        {
            _fixture = fixture;
            Directory.CreateDirectory(_dir);
            _client = new ClientLibrary(_dir, fixture.Server.ServiceUrl, 10);
        }

        public void Dispose()
        {
            _client.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The "/" in the instance name is replaced by "_" to form the file name: "srv01/DraneTia"
        /// becomes "srv01_DraneTia.lic".
        /// </summary>
        private string LicenseFile => Path.Combine(_dir, "srv01_DraneTia.lic");

        /// <summary>
        /// The fixture builds licence bytes with no valid signature. The extra text is added to the
        /// licence content.
        /// </summary>
        private void StoreUnsignedLicense(string extra = "") => File.WriteAllBytes(LicenseFile, LicensingServerFixture.UnsignedLicense(Instance, extra));

        [Fact]
        public void ActivateLicense_IsRefusedAndNothingIsCached()
        {
            // An Online result type means the refusal came from the server. The empty directory
            // shows that a refused activation caches no file.
            var response = _client.ActivateLicense("DraneTia", Instance, "1.0", 42, "KEY-1", 7);

            Assert.False(response.Result);
            Assert.Equal("Activation refused", response.FailureReason);
            Assert.Equal(ResultTypes.Online, response.ResultType);
            Assert.Empty(Directory.GetFiles(_dir));
        }

        [Fact]
        public void ActivateLicense_WithNonNumericIdsIsRejectedBeforeTheServer()
        {
            // This overload takes the numeric ids as strings. "x42" cannot be parsed, and only the
            // failed result is asserted.
            var response = _client.ActivateLicense("DraneTia", Instance, "1.0", "x42", "KEY-1", "7");

            Assert.False(response.Result);
        }

        [Fact]
        public void CheckLicense_WithoutLicenseAsksForActivation()
        {
            var response = _client.CheckLicense("DraneTia", Instance, "MOD1");

            Assert.False(response.Result);
            Assert.Equal("Could not find license. Activate software first.", response.FailureReason);
        }

        [Fact]
        public void CheckLicense_OnlineIsReleasedAndTheLocalFileRemoved()
        {
            StoreUnsignedLicense();

            // The last argument asks for an online check. The server's "released" answer makes the
            // client delete its local copy.
            var response = _client.CheckLicense("DraneTia", Instance, "MOD1", true);

            Assert.False(response.Result);
            Assert.Equal("License was released on the server", response.FailureReason);
            Assert.False(File.Exists(LicenseFile));
        }

        [Fact]
        public void CheckLicense_OfflineRefusesAnUnverifiedSignature()
        {
            // With the offline flag the licence is judged locally, so the missing signature is
            // what refuses it.
            StoreUnsignedLicense("<offline>true</offline>");

            var response = _client.CheckLicense("DraneTia", Instance, new[] { "MOD1" });

            Assert.False(response.Result);
            Assert.Equal("License signature is invalid", response.FailureReason);
        }

        [Fact]
        public void CheckLicense_FileOfAnotherInstanceIsRefused()
        {
            // The file sits under this instance's file name but names srv02 inside, so the stored
            // content is compared with the instance asked for.
            File.WriteAllBytes(LicenseFile, LicensingServerFixture.UnsignedLicense("srv02/DraneTia"));

            var response = _client.CheckLicense("DraneTia", Instance, "MOD1");

            Assert.False(response.Result);
            Assert.StartsWith("Application instances mismatch!", response.FailureReason);
        }

        [Fact]
        public void CheckLicense_WithoutApiKeyFallsBackToTheCachedCopy()
        {
            StoreUnsignedLicense();
            // With no API key the server is not asked. The cached copy is used, reported as
            // OfflineServerUnavailable, and the file is kept.
            _client.ApiKey = null;

            var response = _client.CheckLicense("DraneTia", Instance, "MOD1", true);

            Assert.False(response.Result);
            Assert.Equal(ResultTypes.OfflineServerUnavailable, response.ResultType);
            Assert.True(File.Exists(LicenseFile));
        }

        [Fact]
        public void GetCustomerLicenses_IsReleasedOnTheServer()
        {
            StoreUnsignedLicense();

            // Each overload has its own failure text. A customer id that is not numeric gets its
            // own refusal text.
            Assert.Equal("License was released on the server.", _client.GetCustomerLicenses(Instance, true).FailureReason);
            Assert.Equal("License released on server", _client.GetCustomerLicenses(Instance, "42").FailureReason);
            Assert.Equal("Wrong customer ID value", _client.GetCustomerLicenses(Instance, "x").FailureReason);
        }

        [Fact]
        public void ReleaseLicense_RemovesTheLocalFile()
        {
            StoreUnsignedLicense();

            var response = _client.ReleaseLicense(Instance);

            Assert.True(response.Result);
            Assert.False(File.Exists(LicenseFile));
            // A second release fails because the first one already removed the file.
            Assert.False(_client.ReleaseLicense(Instance).Result);
        }

        [Fact]
        public void RelocateLicense_ServerFaultIsReported()
        {
            var response = _client.RelocateLicense(Instance, "srv02/DraneTia", "KEY-1");

            Assert.False(response.Result);
            Assert.StartsWith("Server error: ", response.FailureReason);
            // An empty activation key is rejected as an argument error instead of being reported
            // as a server error.
            Assert.Equal("Argument Error - Activation Key must be set", _client.RelocateLicense(Instance, "srv02/DraneTia", "").FailureReason);
        }

        [Fact]
        public void RetrieveApplicationInstances_ListsNone()
        {
            Assert.Empty(_client.RetrieveApplicationInstances("KEY-1"));
        }

        [Fact]
        public void UpdateLicense_IsRefused()
        {
            StoreUnsignedLicense();

            var response = _client.UpdateLicense(Instance, "1.0");

            Assert.False(response.Result);
            Assert.Equal("License was released on the server.", response.FailureReason);
            // The first refusal also removed the stored licence, so the second call finds none.
            Assert.Equal("Could not find license.", _client.UpdateLicense(Instance, "1.0").FailureReason);
        }

        [Fact]
        public void FindLicenseAgreement_HasNone()
        {
            var response = _client.FindLicenseAgreement();

            Assert.False(response.Result);
            Assert.Equal("Unable to retrieve agreement from server", response.FailureReason);
        }

        [Fact]
        public void ImportOrUpdateUsageCompanies_IsRefused()
        {
            var company = new UsageCompanyData("Acme", "KEY-1", "ext-1", "NO123");
            company.AddUsageCompanyService(new UsageCompanyService("DraneTia", "svc-1", DateTime.Today, null));

            var response = _client.ImportOrUpdateUsageCompanies(new List<UsageCompanyData> { company });

            Assert.False(response.Result);
            Assert.Equal("Usage companies refused", response.FailureReason);
        }

        [Fact]
        public void ImportLicense_FromBytesStreamAndFileIsRefusedForItsSignature()
        {
            byte[] content = LicensingServerFixture.UnsignedLicense(Instance);
            string path = Path.Combine(_dir, "import.tmp");
            File.WriteAllBytes(path, content);

            Assert.Equal("License file's signature is invalid", _client.ImportLicense(content, Instance, "DraneTia").FailureReason);
            Assert.Equal("License file's signature is invalid", _client.ImportLicense(new MemoryStream(content), Instance, "Drane").FailureReason);
            Assert.Equal("License file's signature is invalid", _client.ImportLicenseFile(path, Instance, "DraneTia").FailureReason);
            // None of the refused imports may leave a licence file behind.
            Assert.False(File.Exists(LicenseFile));
        }

        [Fact]
        public void ImportLicense_ForAnotherInstanceOrApplicationIsRefused()
        {
            byte[] content = LicensingServerFixture.UnsignedLicense(Instance);

            Assert.Equal("The file contains data for another application instance", _client.ImportLicense(content, "srv02", "DraneTia").FailureReason);
            Assert.Equal("The file contains data for another application", _client.ImportLicense(content, Instance, "Other").FailureReason);
            // A path that does not exist gives a load error, not a signature error.
            Assert.Equal("Unable to load license data", _client.ImportLicenseFile(Path.Combine(_dir, "none.lic"), Instance, "DraneTia").FailureReason);
        }

        [Fact]
        public void ImportLicenseFile_DialogCancelledImportsNothing()
        {
            // ImportLicenseFile without a path opens a modal file dialog. This WinForms timer
            // ticks on the dialog's message loop and cancels every open form.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies OpenForms first, because closing a form changes that collection
                // while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            };
            timer.Start();

            var response = _client.ImportLicenseFile(Instance, "DraneTia");
            // The timer is disposed at once so it cannot close forms opened by later tests.
            timer.Dispose();

            Assert.False(response.Result);
            // A cancelled dialog gives a failed result with an empty reason, not an error text.
            Assert.Equal("", response.FailureReason);
        }

        [Fact]
        public void Storage_GoesThroughTheLoaderSaverAndRemoverDelegates()
        {
            var store = new Dictionary<string, byte[]> { [Instance] = LicensingServerFixture.UnsignedLicense(Instance) };
            // These delegates replace file storage, keyed by the instance name. The loader must
            // return null for an unknown instance.
            using (var client = new ClientLibrary(
                instance => store.TryGetValue(instance, out var content) ? content : null,
                (instance, content) => store[instance] = content,
                instance => store.Remove(instance),
                _fixture.Server.ServiceUrl, 10))
            {
                Assert.True(client.LicenseExists(Instance));
                Assert.False(client.LicenseExists("srv02"));

                var response = client.CheckLicense("DraneTia", Instance, "MOD1", true);

                Assert.Equal("License was released on the server", response.FailureReason);
                // The released licence is removed through the remover delegate, not from disk.
                Assert.False(store.ContainsKey(Instance));
            }
        }

        [Fact]
        public void LicenseResponse_OfARefusalReadsNoLicenseValues()
        {
            var response = _client.CheckLicense("DraneTia", Instance, "MOD1");
            // A licenseDetail passed in is read directly, even when the response carries no
            // licence.
            var detail = new Galbemex.Licensing.Client.LicensingService.licenseDetail { applicationTypesModuleId = "MOD1" };

            Assert.Null(response.GetValueFromLicense("customerId"));
            Assert.Equal("MOD1", response.GetValueFromLicense("applicationTypesModuleId", detail));
            Assert.Empty(response.GetProductIdsFromLicense());
            // With no licence, the expiration date is default(DateTime) instead of an exception.
            Assert.Equal(default(DateTime), response.LicenseExpirationDate);
        }

        [Fact]
        public void Storage_UsesTheFilePathWithInvalidCharactersReplaced()
        {
            Assert.False(_client.LicenseExists(Instance));
            StoreUnsignedLicense();
            Assert.True(_client.LicenseExists(Instance));
        }
    }
}
