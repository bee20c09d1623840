using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.ServiceProcess;
using System.Text;
using DraneTiaSetupUI;
using Xunit;

namespace SetupUI.Tests
{
    /// <summary>
    /// Disposable so that a transform file made by a step is deleted after each test.
    /// </summary>
    public class WizardTests : IDisposable
    {
        private readonly FakeMainWindow _window = new FakeMainWindow();
        private readonly FakeFileSystem _files = new FakeFileSystem();
        private readonly FakeInstalledApplications _installed = new FakeInstalledApplications();
        /// <summary>
        /// The service starts as running, so a step that stops it shows up, and so does the
        /// restart.
        /// </summary>
        private readonly FakeServiceControllerFactory _services = new FakeServiceControllerFactory { Name = "ACS_NET", Status = ServiceControllerStatus.Running };
        private readonly MainWindowProcess _process;
        private readonly string _installPath = Path.Combine(Path.GetTempPath(), "dranetia-setup");

        public WizardTests()
        {
            // Only the licence check and its file system are real; the window, installations,
            // files and services are fakes.
            _process = new MainWindowProcess(_window, _installed, new InstanceTransforms(), _files, _services, new DraneTiaLicense(new FileSystem()));
            // "[ProgramFilesFolder]" is expanded from the variable below, so with
            // NextInstanceNumber 2 "[ProgramFilesFolder]DraneTia" becomes "/opt/pf/DraneTia_2".
            _window.Variables["InstallFolder"] = "[ProgramFilesFolder]DraneTia";
            _window.Variables["InstallFolder2"] = "[ProgramFilesFolder]ACS";
            _window.Variables["ProgramFilesFolder"] = "/opt/pf/";
            _window.Variables["ServerMsiFileTime"] = "133590000000000000";
            _window.InstallData.InstallingVersion = ApplicationVersion.FromDisplayVersion(_window.Server.Version);
            _window.InstallData.LicenseVersion = _window.InstallData.InstallingVersion.ToLicenseVersion();
            // -1 means no installed application is selected.
            _window.InstallData.SelectedInstalledApplicationIndex = -1;
        }

        public void Dispose()
        {
            // A step may have stored the path of a transform file it wrote in this variable.
            if (_window.Variables.TryGetValue("InstanceTransformFileLocation", out var transform)) File.Delete(transform);
        }

        /// <summary>
        /// Proposes the following step; NextStep may redirect it through the ref and returns
        /// whether the wizard may move.
        /// </summary>
        private WizardStepIndex Next(WizardStepIndex step, out bool moved)
        {
            var next = step + 1;
            moved = _process.NextStep(step, ref next);
            return next;
        }

        [Fact]
        public void WelcomeWithoutInstallationsGoesToTheInstallLocationAndStopsTheService()
        {
            _window.InstallData.LicenseAgreed = true;
            _window.InstallData.NextInstanceNumber = 2;

            var next = Next(WizardStepIndex.Welcome, out bool moved);

            Assert.True(moved);
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, next);
            Assert.True(_window.InstallData.InstallNewInstance);
            Assert.Equal("/opt/pf/DraneTia_2", _window.InstallData.DraneTiaInstallationPath);
            Assert.Equal("/opt/pf/ACS", _window.InstallData.CommunicationServiceInstallationPath);
            Assert.Equal("2", _window.Variables["NextInstanceNumber"]);
            Assert.Equal(ServiceControllerStatus.Stopped, _services.Status);

            // Closing the window restarts only the service that setup stopped.
            _process.StartCommunicationServiceWhenStartedBeforeSetup();
            Assert.Equal(ServiceControllerStatus.Running, _services.Status);
        }

        [Fact]
        public void AServiceThatWasNotRunningIsNotStartedAfterSetup()
        {
            _services.Status = ServiceControllerStatus.Stopped;
            _window.InstallData.LicenseAgreed = true;
            Next(WizardStepIndex.Welcome, out _);

            _process.StartCommunicationServiceWhenStartedBeforeSetup();

            Assert.Equal(ServiceControllerStatus.Stopped, _services.Status);
        }

        [Fact]
        public void WelcomeWithOneInstallationSelectsIt()
        {
            _window.InstallData.LicenseAgreed = true;
            _installed.Applications.Add(new ApplicationInfo("DraneTia", "10.1.103", _installPath, Guid.NewGuid()));

            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Next(WizardStepIndex.Welcome, out bool moved));
            Assert.True(moved);
            Assert.Equal(0, _window.InstallData.SelectedInstalledApplicationIndex);
        }

        [Fact]
        public void WelcomeRefusesWhenTheLicenceAgreementIsNotAccepted()
        {
            Next(WizardStepIndex.Welcome, out bool moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionLicenseMustBeAccepted") }, _window.Errors);
            // A refused welcome page leaves the service alone; it is stopped only once the page
            // passes.
            Assert.Equal(ServiceControllerStatus.Running, _services.Status);
        }

        [Fact]
        public void SelectingAnInstallationNeedsOneOrGoesToTheManualLocation()
        {
            _window.InstallData.InstalledApplications = _installed.Applications;
            _window.InstallData.ModifyExistingInstance = true;
            // Modifying with no installation selected must be refused.
            Next(WizardStepIndex.SelectInstalledApplication, out bool moved);
            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionInstalledApplicationMustBeSelected") }, _window.Errors);

            // Choosing a new instance instead leads to the manual location page.
            _window.InstallData.InstallNewInstance = true;
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Next(WizardStepIndex.SelectInstalledApplication, out moved));
            Assert.True(moved);
        }

        [Fact]
        public void AnEmptyInstallPathIsRefused()
        {
            _window.InstallData.DraneTiaInstallationPath = "";

            Next(WizardStepIndex.ManualSelectInstallLocation, out bool moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionInstallPathsMustBeSet") }, _window.Errors);
        }

        [Theory]
        [InlineData("10.1.304", "ExceptionCantDowngrade")]
        [InlineData("10.1.203", "ExceptionCantUpgrade")]
        [InlineData("10.0.203", "ExceptionInstalledLanguageMismatch")]
        [InlineData("10.1.103", "ExceptionInstalledVersionInUse")]
        public void AnExistingInstallationIsCheckedBeforeItIsOverwritten(string installedVersion, string error)
        {
            _window.InstallData.DraneTiaInstallationPath = _installPath;
            _window.InstallData.CommunicationServiceInstallationPath = "/opt/acs";
            // This file marks the folder as holding an installation.
            _files.Files.Add(Path.Combine(_installPath, "cytador.exe"));
            _files.Version = ApplicationVersion.FromDisplayVersion(installedVersion);
            // Two complete languages make a mismatch; files in use are checked only with one.
            foreach (var language in installedVersion == "10.0.203" ? new[] { "nl", "de" } : new[] { "uk" })
            {
                string folder = Path.Combine(_installPath, language);
                _files.Directories.Add(folder);
                // These three files make a language folder count as complete.
                foreach (var file in new[] { "local.app", "bck_msg.txt", "report.app" }) _files.Files.Add(Path.Combine(folder, file));
            }
            _files.InUse.Add(Path.Combine(_installPath, "uk", "report.app"));

            Next(WizardStepIndex.ManualSelectInstallLocation, out bool moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of(error) }, _window.Errors);
            // No install or uninstall may be started when the location is refused.
            Assert.Empty(_window.Calls);
        }

        [Fact]
        public void TheLicencePageRefusesAWrongVersionAndAWrongControlNumber()
        {
            // A licence version that differs from the installing version's is refused on its own.
            _window.InstallData.LicenseVersion = "90E20";
            Next(WizardStepIndex.EnterLicense, out bool moved);
            Assert.False(moved);

            _window.InstallData.LicenseVersion = _window.InstallData.InstallingVersion.ToLicenseVersion();
            EnterMadeUpLicence();
            Next(WizardStepIndex.EnterLicense, out moved);

            Assert.False(moved);
            // Errors pile up over both attempts: the version error first, then the refused
            // licence.
            Assert.Equal(new[] { Text.Of("ExceptionLicenseVersionIncorrect"), Text.Of("ExceptionLicenseMustBeEntered") }, _window.Errors);
            // A refused licence must not set InstallSerial.
            Assert.False(_window.Variables.ContainsKey("InstallSerial"));
        }

        // The control number is made up: the check refuses it.
        private void EnterMadeUpLicence()
        {
            _window.InstallData.LicenseName = "Test Company BV";
            _window.InstallData.SerialNumber = "4711000123";
            _window.InstallData.ModuleData1 = "ABCDEFGHJK";
            _window.InstallData.ModuleData2 = "MNPQRSTUVW";
            _window.InstallData.ModuleData3 = "XYZ2345678";
            _window.InstallData.ControlNumber = "1234567";
        }

        // What the window's pages let a user set: the agreement check box, the runtime check box and
        // the licence boxes. A new install reaches the licence page, where the licence is refused.
        [Fact]
        public void ANewInstallGoesFromTheWelcomePageToTheLicencePageWhichRefusesAMadeUpLicence()
        {
            _window.InstallData.LicenseAgreed = true;
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Next(WizardStepIndex.Welcome, out bool moved));
            // Unchecked: the communication service's network check calls shlwapi, which is Windows only.
            _window.InstallData.InstallRuntimeComponents = false;
            Assert.Equal(WizardStepIndex.EnterLicense, Next(WizardStepIndex.ManualSelectInstallLocation, out moved));
            Assert.True(moved);
            // The licence page text names the version being installed.
            Assert.Equal(string.Format(Text.Of("LicenseNewText"), "10.1B Service Pack C"), _window.InstallData.EnterLicenseText);

            EnterMadeUpLicence();
            Next(WizardStepIndex.EnterLicense, out moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionLicenseMustBeEntered") }, _window.Errors);
            Assert.False(_window.Variables.ContainsKey("InstallSerial"));
        }

        // WPF does not run here: the compiled window names the values the steps read, and the licence
        // pages it loads for the NL and INTL install types are built in at their pack paths.
        [Fact]
        public void TheCompiledWindowBindsWhatTheStepsReadAndHoldsTheLicencePages()
        {
            var assembly = typeof(InstallerInfo).Assembly;
            // A WPF build stores compiled XAML and resources in "<assembly>.g.resources" under
            // lower-case keys.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("DraneTiaSetupUI.g.resources")))
            {
                var resources = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (Stream)e.Value);
                Assert.Contains("resource/license.html", resources.Keys);
                Assert.Contains("resource/intl_license.html", resources.Keys);

                var baml = new MemoryStream();
                resources["src/mainwindow.baml"].CopyTo(baml);
                // BAML is binary, but binding paths and style keys are stored as text, so a UTF-8
                // search finds them.
                string text = Encoding.UTF8.GetString(baml.ToArray());
                foreach (var name in new[] { nameof(InstallerInfo.LicenseAgreed), nameof(InstallerInfo.InstalledApplications), nameof(InstallerInfo.SelectedInstalledApplicationIndex),
                    nameof(InstallerInfo.InstallNewInstance), nameof(InstallerInfo.ModifyExistingInstance), nameof(InstallerInfo.InstallRuntimeComponents),
                    nameof(InstallerInfo.EnterLicenseText), nameof(InstallerInfo.ReadyToUpdateText), "messageBoxStyle" })
                    Assert.Contains(name, text);
            }
        }

        // The instance list and the modify option of the second page: a revision update needs no licence.
        [Fact]
        public void ModifyingTheSelectedInstallationWithoutLicenceNeedIsReadyToInstall()
        {
            // Two installations of the same version; index 1 selects the one at _installPath.
            _installed.Applications.Add(new ApplicationInfo("DraneTia", "10.1.202", "/opt/other", Guid.NewGuid()));
            _installed.Applications.Add(new ApplicationInfo("DraneTia", "10.1.202", _installPath, Guid.NewGuid()));
            // The files report the selected installation's version, so no check for a changed
            // version fires.
            _files.Version = ApplicationVersion.FromDisplayVersion("10.1.202");
            _window.InstallData.InstalledApplications = _process.GetInstalledDraneTias();
            _window.InstallData.LicenseAgreed = true;
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Next(WizardStepIndex.Welcome, out _));

            _window.InstallData.ModifyExistingInstance = true;
            _window.InstallData.SelectedInstalledApplicationIndex = 1;

            Assert.Equal(WizardStepIndex.ReadyToInstall, Next(WizardStepIndex.SelectInstalledApplication, out bool moved));
            Assert.True(moved);
            // InstallFolder now points at the selected installation instead of the default folder.
            Assert.Equal(_installPath, _window.Variables["InstallFolder"]);
            // The text names the installed version and then the version being installed.
            Assert.Equal(string.Format(Text.Of("ReadyToUpdateText"), "10.1B Service Pack B", "10.1B Service Pack C"), _window.InstallData.ReadyToUpdateText);
            Assert.Empty(_window.Errors);
        }

        [Fact]
        public void ReadyToInstallInstallsOrUninstallsAndTheLastPagesStay()
        {
            // Install runs while IsInstalled is false and Uninstall runs once it is true, in that
            // order.
            Assert.True(_process.NextStep(WizardStepIndex.ReadyToInstall, ref Unused));
            _window.InstallData.IsInstalled = true;
            Assert.True(_process.NextStep(WizardStepIndex.ReadyToInstall, ref Unused));
            Assert.Equal(new[] { "Install", "Uninstall" }, _window.Calls);

            // The last pages move neither forward nor back, and neither does Welcome backward.
            foreach (var step in new[] { WizardStepIndex.Install, WizardStepIndex.InstallCompleted, WizardStepIndex.InstallFailed, WizardStepIndex.WizardCanceled })
            {
                Assert.False(_process.NextStep(step, ref Unused));
                Assert.False(_process.PreviousStep(step, ref Unused));
            }
            Assert.False(_process.PreviousStep(WizardStepIndex.Welcome, ref Unused));
        }

        /// <summary>
        /// Target for the ref parameter where the step that comes back is not checked.
        /// </summary>
        private WizardStepIndex Unused;

        [Fact]
        public void PreviousStepFollowsTheRouteTaken()
        {
            // Proposes the step just before; PreviousStep may redirect it along the route taken.
            WizardStepIndex Previous(WizardStepIndex step)
            {
                var previous = step - 1;
                Assert.True(_process.PreviousStep(step, ref previous));
                return previous;
            }

            // Without installations the way back skips the selection page, and without a licence
            // need it also skips the licence page.
            _window.InstallData.LicenseRequired = false;
            Assert.Equal(WizardStepIndex.Welcome, Previous(WizardStepIndex.SelectInstalledApplication));
            Assert.Equal(WizardStepIndex.Welcome, Previous(WizardStepIndex.ManualSelectInstallLocation));
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Previous(WizardStepIndex.EnterLicense));
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Previous(WizardStepIndex.ReadyToInstall));

            _installed.Applications.Add(new ApplicationInfo("DraneTia", "10.1.103", _installPath, Guid.NewGuid()));
            _window.InstallData.ModifyExistingInstance = true;
            // With an installation to modify, the way back leads to the selection page.
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.ManualSelectInstallLocation));
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.EnterLicense));
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.ReadyToInstall));

            _window.InstallData.LicenseRequired = true;
            // Once a licence is required, ReadyToInstall goes back to the licence page.
            Assert.Equal(WizardStepIndex.EnterLicense, Previous(WizardStepIndex.ReadyToInstall));
        }
    }
}
