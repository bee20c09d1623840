using System;
using System.IO;
using System.ServiceProcess;
using DraneTiaSetupUI;
using Xunit;

namespace SetupUI.Tests
{
    public class WizardTests
    {
        private readonly FakeMainWindow _window = new FakeMainWindow();
        private readonly FakeFileSystem _files = new FakeFileSystem();
        private readonly FakeInstalledApplications _installed = new FakeInstalledApplications();
        private readonly FakeServiceControllerFactory _services = new FakeServiceControllerFactory { Name = "ACS_NET", Status = ServiceControllerStatus.Running };
        private readonly MainWindowProcess _process;
        private readonly string _installPath = Path.Combine(Path.GetTempPath(), "dranetia-setup");

        public WizardTests()
        {
            _process = new MainWindowProcess(_window, _installed, new InstanceTransforms(), _files, _services, new DraneTiaLicense(new FileSystem()));
            _window.Variables["InstallFolder"] = "[ProgramFilesFolder]DraneTia";
            _window.Variables["InstallFolder2"] = "[ProgramFilesFolder]ACS";
            _window.Variables["ProgramFilesFolder"] = "/opt/pf/";
            _window.InstallData.InstallingVersion = ApplicationVersion.FromDisplayVersion(_window.Server.Version);
            _window.InstallData.LicenseVersion = _window.InstallData.InstallingVersion.ToLicenseVersion();
            _window.InstallData.SelectedInstalledApplicationIndex = -1;
        }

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
            Assert.Equal(ServiceControllerStatus.Running, _services.Status);
        }

        [Fact]
        public void SelectingAnInstallationNeedsOneOrGoesToTheManualLocation()
        {
            _window.InstallData.InstalledApplications = _installed.Applications;
            _window.InstallData.ModifyExistingInstance = true;
            Next(WizardStepIndex.SelectInstalledApplication, out bool moved);
            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionInstalledApplicationMustBeSelected") }, _window.Errors);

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
            _files.Files.Add(Path.Combine(_installPath, "cytador.exe"));
            _files.Version = ApplicationVersion.FromDisplayVersion(installedVersion);
            // Two complete languages make a mismatch; files in use are checked only with one.
            foreach (var language in installedVersion == "10.0.203" ? new[] { "nl", "de" } : new[] { "uk" })
            {
                string folder = Path.Combine(_installPath, language);
                _files.Directories.Add(folder);
                foreach (var file in new[] { "local.app", "bck_msg.txt", "report.app" }) _files.Files.Add(Path.Combine(folder, file));
            }
            _files.InUse.Add(Path.Combine(_installPath, "uk", "report.app"));

            Next(WizardStepIndex.ManualSelectInstallLocation, out bool moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of(error) }, _window.Errors);
            Assert.Empty(_window.Calls);
        }

        [Fact]
        public void TheLicencePageRefusesAWrongVersionAndAWrongControlNumber()
        {
            _window.InstallData.LicenseVersion = "90E20";
            Next(WizardStepIndex.EnterLicense, out bool moved);
            Assert.False(moved);

            _window.InstallData.LicenseVersion = _window.InstallData.InstallingVersion.ToLicenseVersion();
            _window.InstallData.LicenseName = "Test Company BV";
            _window.InstallData.SerialNumber = "4711000123";
            _window.InstallData.ModuleData1 = "ABCDEFGHJK";
            _window.InstallData.ModuleData2 = "MNPQRSTUVW";
            _window.InstallData.ModuleData3 = "XYZ2345678";
            _window.InstallData.ControlNumber = "1234567";
            Next(WizardStepIndex.EnterLicense, out moved);

            Assert.False(moved);
            Assert.Equal(new[] { Text.Of("ExceptionLicenseVersionIncorrect"), Text.Of("ExceptionLicenseMustBeEntered") }, _window.Errors);
            Assert.False(_window.Variables.ContainsKey("InstallSerial"));
        }

        [Fact]
        public void ReadyToInstallInstallsOrUninstallsAndTheLastPagesStay()
        {
            Assert.True(_process.NextStep(WizardStepIndex.ReadyToInstall, ref Unused));
            _window.InstallData.IsInstalled = true;
            Assert.True(_process.NextStep(WizardStepIndex.ReadyToInstall, ref Unused));
            Assert.Equal(new[] { "Install", "Uninstall" }, _window.Calls);

            foreach (var step in new[] { WizardStepIndex.Install, WizardStepIndex.InstallCompleted, WizardStepIndex.InstallFailed, WizardStepIndex.WizardCanceled })
            {
                Assert.False(_process.NextStep(step, ref Unused));
                Assert.False(_process.PreviousStep(step, ref Unused));
            }
            Assert.False(_process.PreviousStep(WizardStepIndex.Welcome, ref Unused));
        }

        private WizardStepIndex Unused;

        [Fact]
        public void PreviousStepFollowsTheRouteTaken()
        {
            WizardStepIndex Previous(WizardStepIndex step)
            {
                var previous = step - 1;
                Assert.True(_process.PreviousStep(step, ref previous));
                return previous;
            }

            _window.InstallData.LicenseRequired = false;
            Assert.Equal(WizardStepIndex.Welcome, Previous(WizardStepIndex.SelectInstalledApplication));
            Assert.Equal(WizardStepIndex.Welcome, Previous(WizardStepIndex.ManualSelectInstallLocation));
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Previous(WizardStepIndex.EnterLicense));
            Assert.Equal(WizardStepIndex.ManualSelectInstallLocation, Previous(WizardStepIndex.ReadyToInstall));

            _installed.Applications.Add(new ApplicationInfo("DraneTia", "10.1.103", _installPath, Guid.NewGuid()));
            _window.InstallData.ModifyExistingInstance = true;
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.ManualSelectInstallLocation));
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.EnterLicense));
            Assert.Equal(WizardStepIndex.SelectInstalledApplication, Previous(WizardStepIndex.ReadyToInstall));

            _window.InstallData.LicenseRequired = true;
            Assert.Equal(WizardStepIndex.EnterLicense, Previous(WizardStepIndex.ReadyToInstall));
        }
    }
}
