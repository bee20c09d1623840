/*
 * Runs the forward and back navigation of a setup wizard. NextStep checks the current page's input
 * held in the window's InstallData, picks the next page, and passes install folders, the instance
 * transform location and the licence serial to the host as string variables; PreviousStep works
 * out the page to go back to from the same conditions. Paths are expanded to full form, mapped
 * drives are turned into UNC paths through WMI, drive types are checked, and an existing
 * cytador.exe install is checked for its version, languages and open files. The Welcome step stops
 * a running ACS_NET service and records that in _acsRunningAtStartSetup, so
 * StartCommunicationServiceWhenStartedBeforeSetup can start it again later.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceProcess;
using DraneTiaSetupUI.Properties;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Handles the wizard pages for the setup user interface.
    /// </summary>
    public sealed class MainWindowProcess
    {
        /// <summary>
        /// Key used to list installed product instances from the uninstall entries and to work out
        /// the next free instance number.
        /// </summary>
        private static readonly Guid _draneTiaProductId = Guid.Parse("3f9e0324-807c-4c84-8f5a-9ad4c422b73e");

        /// <summary>
        /// Upgrade code used to look up installed communication services, as opposed to the product
        /// key used for the main application.
        /// </summary>
        private static readonly Guid _acsUpgradeCode = Guid.Parse("{D8F8B34F-A65C-4B2B-A01A-309B32EFCF4C}");

        /// <summary>
        /// Dependencies supplied by the constructor; the wizard reads and writes all page state
        /// through _mainWindow.InstallData and the host's string variables.
        /// </summary>
        private readonly IMainWindow _mainWindow;
        private readonly IInstalledApplications _installedApplications;
        private readonly IInstanceGenerator _instanceGenerator;
        private readonly IFileSystem _fileSystem;
        private readonly IServiceControllerFactory _serviceControllerFactory;
        private readonly IDraneTiaLicense _draneTiaLicense;
        /// <summary>
        /// Set only by TryStopAcs, after it has asked a running service to stop, and never cleared
        /// afterwards; StartCommunicationServiceWhenStartedBeforeSetup restarts the service only
        /// when this is true.
        /// </summary>
        private bool _acsRunningAtStartSetup;
        /// <summary>
        /// Raw default folders read once from the host variables InstallFolder and InstallFolder2;
        /// they may still contain the [ProgramFilesFolder] placeholder and are kept so later page
        /// loads start from the same defaults.
        /// </summary>
        private string _draneTiaInstallPath;
        private string _acsInstallPath;

        /// <summary>
        /// Reads one value from an INI file into the buffer and returns the number of characters
        /// copied, not counting the terminating null; when the buffer is too small the value is cut
        /// off and nSize - 1 is returned, which ReadIni uses to grow its buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        [SuppressMessage("Microsoft.Security", "CA5122:PInvokesShouldNotBeSafeCriticalFxCopRule",
            Justification = "P/Invoke methods as used by this class are considered safe.")]
        private static extern int GetPrivateProfileString(
               string lpAppName, string lpKeyName, string lpDefault,
               [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] char[] lpReturnedString,
               int nSize, string lpFileName);

        /// <summary>
        /// Every dependency is checked here, so none of the step methods needs its own null checks.
        /// </summary>
        public MainWindowProcess(IMainWindow mainWindow, IInstalledApplications installedApplications,
            IInstanceGenerator instanceGenerator, IFileSystem fileSystem, IServiceControllerFactory serviceControllerFactory,
            IDraneTiaLicense draneTiaLicense)
        {
            if (mainWindow == null) throw new ArgumentNullException("mainWindow");
            if (installedApplications == null) throw new ArgumentNullException("installedApplications");
            if (instanceGenerator == null) throw new ArgumentNullException("instanceGenerator");
            if (fileSystem == null) throw new ArgumentNullException("fileSystem");
            if (serviceControllerFactory == null) throw new ArgumentNullException("serviceControllerFactory");
            if (draneTiaLicense == null) throw new ArgumentNullException("draneTiaLicense");

            _mainWindow = mainWindow;
            _installedApplications = installedApplications;
            _instanceGenerator = instanceGenerator;
            _fileSystem = fileSystem;
            _serviceControllerFactory = serviceControllerFactory;
            _draneTiaLicense = draneTiaLicense;
        }

        /// <summary>
        /// Gets installed applications.
        /// </summary>
        /// <returns>A list of application information instances.</returns>
        public ObservableCollection<ApplicationInfo> GetInstalledDraneTias()
        {
            // Looked up again on each call, so a page that calls this sees the current state of
            // the machine rather than a cached list.
            return _installedApplications.GetInstalledApplicationsFromUninstall(_draneTiaProductId);
        }

        /// <summary>
        /// Gets the installed communication services.
        /// </summary>
        /// <returns>A list of communication service application information instances.</returns>
        public ObservableCollection<ApplicationInfo> GetInstalledCommunicationServices()
        {
            return _installedApplications.GetInstalledApplicationsFromUpgradeCode(_acsUpgradeCode);
        }

        /// <summary>
        /// Used both when the transform is generated and, through InstallData, to give a new
        /// default folder a suffix.
        /// </summary>
        public int GetNextInstanceNumber()
        {
            return _installedApplications.GetNextInstanceNumber(_draneTiaProductId);
        }

        /// <summary>
        /// Returns true when the wizard may move on. nextStep is written only on some paths:
        /// EnterLicense and ReadyToInstall return true without touching it, so the caller must
        /// pre-fill it with the page that follows by default.
        /// </summary>
        public bool NextStep(WizardStepIndex currentStep, ref WizardStepIndex nextStep)
        {
            bool result;
            switch (currentStep)
            {
                case WizardStepIndex.Welcome:
                    // The Welcome page moves on only after the licence agreement has been
                    // accepted, and it does nothing else until then.
                    result = _mainWindow.InstallData.LicenseAgreed;
                    if (!result)
                    {
                        _mainWindow.ShowErrorMessage(Resources.ExceptionLicenseMustBeAccepted);

                        return result;
                    }

                    // The service is stopped before any checks of files, so that files the service
                    // holds open do not count as in use; any failure to stop it is ignored.
                    TryStopAcs();
                    // The instance number is formatted with the invariant culture so the host
                    // variable never carries culture-specific digits.
                    _mainWindow.SetStringVariable("NextInstanceNumber", _mainWindow.InstallData.NextInstanceNumber.ToString(CultureInfo.InvariantCulture));
                    // Defaults are filled in before the next page is chosen, so the manual
                    // location page always opens with a folder in place.
                    LoadDefaultInstallLocations();

                    // With one existing instance it is preselected as index 0. With several, the
                    // index is left as it is and the selection page's range check makes the user
                    // choose one.
                    var installedApplications = GetInstalledDraneTias();
                    if (installedApplications.Any())
                    {
                        nextStep = WizardStepIndex.SelectInstalledApplication;
                        if (installedApplications.Count == 1)
                            _mainWindow.InstallData.SelectedInstalledApplicationIndex = 0;
                    }
                    else
                    {
                        // With no existing instances, the selection page is skipped and the wizard
                        // goes straight to a new install.
                        _mainWindow.InstallData.InstallNewInstance = true;
                        nextStep = WizardStepIndex.ManualSelectInstallLocation;
                    }

                    break;
                case WizardStepIndex.SelectInstalledApplication:

                    if (_mainWindow.InstallData.ModifyExistingInstance)
                    {
                        // Guards the list lookup below and the same lookup in
                        // SetSelectedInstallationLocation, which relies on this check having
                        // passed.
                        if (_mainWindow.InstallData.SelectedInstalledApplicationIndex < 0 ||
                            _mainWindow.InstallData.SelectedInstalledApplicationIndex >=
                            _mainWindow.InstallData.InstalledApplications.Count)
                        {
                            _mainWindow.ShowErrorMessage(
                                Resources.ExceptionInstalledApplicationMustBeSelected);

                            return false;
                        }

                        var installedApplicationInfo =
                            _mainWindow.InstallData.InstalledApplications[
                                _mainWindow.InstallData.SelectedInstalledApplicationIndex];

                        // This check must run before the LicenseRequired test below, because it
                        // sets LicenseRequired from the version comparison.
                        if (!CheckDraneTiaInstallLocation(installedApplicationInfo.InstallLocation))
                        {
                            return false;
                        }

                        // Rejects an install whose system.ini places its system tables on a drive
                        // letter that is not a fixed disk.
                        if (!CheckNoMappedDrivesForSystemLocation(installedApplicationInfo.InstallLocation))
                        {
                            return false;
                        }

                        SetSelectedInstallationLocation();

                        if (_mainWindow.InstallData.LicenseRequired)
                            nextStep = WizardStepIndex.EnterLicense;
                        else
                            nextStep = WizardStepIndex.ReadyToInstall;
                    }
                    else
                    {
                        // Choosing a new instance on this page resets the paths to the defaults,
                        // dropping any folder taken from an existing instance.
                        LoadDefaultInstallLocations();
                        nextStep = WizardStepIndex.ManualSelectInstallLocation;
                    }

                    return true;
                case WizardStepIndex.ManualSelectInstallLocation:
                    // Validates both paths and writes back their normalised forms, so the code
                    // below works on full, UNC-converted paths.
                    result = CheckManualPaths();

                    if (result)
                    {
                        // This is reset first so that a path without cytador.exe counts as a fresh
                        // install. CheckDraneTiaInstallLocation sets it again when an existing
                        // installation is found.
                        _mainWindow.InstallData.OverwriteOlderVersion = false;
                        // Whether cytador.exe is present in the chosen folder decides between
                        // upgrading in place and making a fresh install.
                        var exe = Path.Combine(_mainWindow.InstallData.DraneTiaInstallationPath, "cytador.exe");
                        if (_fileSystem.FileExists(exe))
                        {
                            if (!CheckDraneTiaInstallLocation(_mainWindow.InstallData.DraneTiaInstallationPath))
                            { 
                                return false;
                            }

                            if (!CheckNoMappedDrivesForSystemLocation(_mainWindow.InstallData.DraneTiaInstallationPath))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // The new-install licence text names the version being installed.
                            _mainWindow.InstallData.EnterLicenseText =
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    Resources.LicenseNewText,
                                    _mainWindow.InstallData.InstallingVersion.ToString());

                            // A folder without cytador.exe is a new install and always needs a
                            // licence.
                            _mainWindow.InstallData.LicenseRequired = true;
                        }

                        // The communication service folder is checked only when runtime components
                        // are included, matching CheckManualPaths.
                        if (_mainWindow.InstallData.InstallRuntimeComponents &&
                            !CheckCommunicationServiceInstallLocation(_mainWindow.InstallData.CommunicationServiceInstallationPath))
                        {
                                return false;
                        }

                        if (_mainWindow.InstallData.LicenseRequired)
                            nextStep = WizardStepIndex.EnterLicense;
                        else
                            nextStep = WizardStepIndex.ReadyToInstall;

                            // The transform and host variables are set only after every check has
                            // passed, so a rejected page leaves the host variables as they were.
                            GenerateInstanceTransformAndSetPathInWix();

                            SetAllUsersBasedOnInstallLocation(_mainWindow.InstallData.DraneTiaInstallationPath);

                            _mainWindow.SetStringVariable("InstallFolder",
                                _mainWindow.InstallData.DraneTiaInstallationPath);

                            _mainWindow.SetStringVariable("InstallFolder2",
                                _mainWindow.InstallData.CommunicationServiceInstallationPath);
                            // The host receives "1" or "0" for the runtime components, not a
                            // boolean.
                            _mainWindow.SetStringVariable("InstallRuntimes", _mainWindow.InstallData.InstallRuntimeComponents ? "1" : "0");

                            // Make sure the detect actions set the correct variables.
                            _mainWindow.Detect();
                    }

                    return result;
                case WizardStepIndex.EnterLicense:
                    // The licence must be for the version derived from the one being installed;
                    // for example, a licence for an older licence version is rejected here before
                    // the key itself is checked.
                    if (_mainWindow.InstallData.LicenseVersion !=
                        _mainWindow.InstallData.InstallingVersion.ToLicenseVersion())
                    {
                        _mainWindow.ShowErrorMessage(Resources.ExceptionLicenseVersionIncorrect);

                        return false;
                    }

                    // Every field is copied into the licence object before IsCorrectLicense, which
                    // checks the values set here.
                    _draneTiaLicense.ControlNumber = _mainWindow.InstallData.ControlNumber;
                    _draneTiaLicense.LicenseName = _mainWindow.InstallData.LicenseName;
                    // The module string is the three module fields joined in order, with no
                    // separator.
                    _draneTiaLicense.ModuleString = _mainWindow.InstallData.ModuleData1 + _mainWindow.InstallData.ModuleData2 +
                        _mainWindow.InstallData.ModuleData3;
                    _draneTiaLicense.SerialNumber = _mainWindow.InstallData.SerialNumber;
                    _draneTiaLicense.VersionNumber = _mainWindow.InstallData.LicenseVersion;
                    _draneTiaLicense.CustomerNumber = _mainWindow.InstallData.CustomerNumber;
                    _draneTiaLicense.ActivationKey = _mainWindow.InstallData.ActivationKey;

                    if (!_draneTiaLicense.IsCorrectLicense())
                    {
                        _mainWindow.ShowErrorMessage(Resources.ExceptionLicenseMustBeEntered);

                        return false;
                    }
                    else
                    {
                        // The licence file is written only after validation passes, and the serial
                        // it returns is handed to the host as InstallSerial.
                        var serial = _draneTiaLicense.WriteLicenseFile();

                        _mainWindow.SetStringVariable("InstallSerial", serial);

                        return true;
                    }
                case WizardStepIndex.ReadyToInstall:
                    // The same page either uninstalls or installs, depending on IsInstalled.
                    if (_mainWindow.InstallData.IsInstalled)
                    {
                        _mainWindow.Uninstall();
                    }
                    else
                    {
                        _mainWindow.Install();
                    }
                    return true;
                // Pages during and after installation never move forward through this method.
                case WizardStepIndex.Install:
                case WizardStepIndex.InstallCompleted:
                case WizardStepIndex.InstallFailed:
                case WizardStepIndex.WizardCanceled:
                    return false;
                default:
                    // Any enum value not listed above causes an exception instead of a silent
                    // failure.
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown step: '{0}'.", currentStep));
            }

            // Reached only through the Welcome case's break; every other case returns directly.
            return result;
        }

        /// <summary>
        /// Checks the product folder first and the communication service folder only when runtimes
        /// are installed and the first folder passed. Each path is written back only when it
        /// passes, so at most one error message is shown.
        /// </summary>
        private bool CheckManualPaths()
        {
            var result = false;

            var draneTiaInstallPath = _mainWindow.InstallData.DraneTiaInstallationPath;
            var acsInstallPath = _mainWindow.InstallData.CommunicationServiceInstallationPath;

            result = CheckInstallPath(ref draneTiaInstallPath);

            if (result)
                _mainWindow.InstallData.DraneTiaInstallationPath = draneTiaInstallPath;

            if (result && _mainWindow.InstallData.InstallRuntimeComponents)
            {
                result = CheckInstallPath(ref acsInstallPath);
                if (result)
                    _mainWindow.InstallData.CommunicationServiceInstallationPath = acsInstallPath;
            }

            return result;
        }

        /// <summary>
        /// Runs the checks in order: not empty, full path, UNC conversion, then drive existence.
        /// Each stage runs only if the one before passed, and the normalised path is returned
        /// through the ref parameter.
        /// </summary>
        private bool CheckInstallPath(ref string installPath)
        {
            var result = !string.IsNullOrEmpty(installPath);
            if (!result)
                _mainWindow.ShowErrorMessage(Resources.ExceptionInstallPathsMustBeSet);

            if (result)
            {
                try
                {
                    // Resolves relative parts, for example "C:\Apps\..\Tia" becomes "C:\Tia"; a
                    // malformed path throws, and its message is shown in the error text.
                    installPath = Path.GetFullPath(installPath);
                }
                catch (Exception ex)
                {
                    _mainWindow.ShowErrorMessage(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ExceptionInvalidPath,
                    ex.Message));

                    result = false;
                }
            }
            if (result)
            {
                try
                {
                    // A path on a mapped network drive is rewritten to its UNC form; a WMI failure
                    // is reported as an invalid path.
                    installPath = ConvertToUncPath(installPath);
                }
                catch (Exception ex)
                {
                    _mainWindow.ShowErrorMessage(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ExceptionInvalidPath,
                    ex.Message));

                    result = false;
                }
            }

            if (result)
            {
                // After UNC conversion the root of a network path is a share, which IsDisk
                // rejects, so the existence check below applies only to drive letters.
                var pathRoot = Path.GetPathRoot(installPath);
                if (IsDisk(pathRoot))
                {
                    // NoRootDirectory means the drive letter does not exist, for example "Q:\Tia"
                    // when no Q: drive is present.
                    result = GetDriveType(pathRoot) != DriveType.NoRootDirectory;
                    if (!result)
                        _mainWindow.ShowErrorMessage(string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.ExceptionInvalidPath,
                            installPath));
                }
            }

            return result;
        }

        /// <summary>
        /// True for a root such as "C:" or "C:\" (length 2 or 3 with ':' second); false for a UNC
        /// root such as "\\server\share", which is longer and has no colon.
        /// </summary>
        private static bool IsDisk(string root)
        {
            return !string.IsNullOrEmpty(root) &&
                   root.Length > 1 &&
                   root.Length < 4 &&
                   root.Substring(1, 1) == ":";
        }

        /// <summary>
        /// Leaves UNC paths and paths on non-network drives unchanged, and maps a network drive
        /// letter to the share behind it.
        /// </summary>
        private static string ConvertToUncPath(string installPath)
        {
            if (installPath.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase))
                return installPath;

            if (GetDriveType(installPath) != DriveType.Network)
                return installPath;

            // Takes the drive letter and colon, for example "Z:" from "Z:\Tia".
            var drive = Path.GetPathRoot(installPath).Substring(0, 2);

            string share;
            // The WMI Win32_LogicalDisk object for the drive gives the remote share in
            // ProviderName. For example, Z: mapped to \\server\share turns "Z:\Tia" into
            // "\\server\share\Tia".
            using (var logicalDisk = new ManagementObject())
            {
                var logicalDiskPath = string.Format(
                    CultureInfo.InvariantCulture,
                    @"Win32_LogicalDisk='{0}'",
                    drive);

                logicalDisk.Path = new ManagementPath(logicalDiskPath);
                share = (string)logicalDisk["ProviderName"];
            }

            return installPath.Replace(drive, share);
        }

        /// <summary>
        /// Builds DriveInfo from the first character only, so callers must pass a path starting
        /// with a drive letter. ConvertToUncPath returns UNC paths before calling it, and the other
        /// callers check IsDisk first.
        /// </summary>
        private static DriveType GetDriveType(string installPath)
        {
            return new DriveInfo(Path.GetPathRoot(installPath).Substring(0, 1)).DriveType;
        }

        /// <summary>
        /// Restarts the communication service only if TryStopAcs stopped it at the Welcome step;
        /// any error is ignored, so this call never fails the caller.
        /// </summary>
        public void StartCommunicationServiceWhenStartedBeforeSetup()
        {
            if (_acsRunningAtStartSetup)
            {
                var service = "ACS_NET";

                try
                {
                    if (_serviceControllerFactory.ServiceExists(service))
                    {
                        var controller = _serviceControllerFactory.CreateServiceController(service);

                        // A service in any state other than Stopped, such as one still stopping,
                        // is left alone.
                        if (controller.Status == ServiceControllerStatus.Stopped)
                        {
                            controller.Start();
                        }
                    }
                }
                catch
                {
                    // Intentionally ignored.
                }
            }
        }

        /// <summary>
        /// Called from the Welcome step. ServiceController.Stop only requests the stop and does not
        /// wait for the service to finish stopping.
        /// </summary>
        private void TryStopAcs()
        {
            var service = "ACS_NET";

            try
            {
                if (_serviceControllerFactory.ServiceExists(service))
                {
                    var controller = _serviceControllerFactory.CreateServiceController(service);

                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        controller.Stop();

                        // The flag is set only after Stop returns, so if Stop throws, no restart
                        // is attempted later.
                        _acsRunningAtStartSetup = true;
                    }
                }
            }
            catch
            {
                // Intentionally ignored.
            }
        }

        /// <summary>
        /// Allows an upgrade only when the existing cytador.exe is strictly older than the package,
        /// has at most one installed language and has no files open. On success it sets the update
        /// text, OverwriteOlderVersion and LicenseRequired; on failure it shows one error message
        /// and returns false.
        /// </summary>
        private bool CheckDraneTiaInstallLocation(string installedApplicationLocation)
        {
            try
            {
                // Throws FileNotFoundException when cytador.exe is missing; the catch below turns
                // that into an invalid-location message.
                var version = _fileSystem.GetFileVersionInfo(Path.Combine(installedApplicationLocation, "cytador.exe"));

                // The version being installed comes from the server package's display version, so
                // the comparison runs on the same kind of value on both sides.
                var installingVersion = ApplicationVersion.FromDisplayVersion(_mainWindow.GetServerPackageInformation().Version);
                if (version > installingVersion)
                {
                    _mainWindow.ShowErrorMessage(Resources.ExceptionCantDowngrade);

                    return false;
                }

                // The same version counts as a blocked upgrade, so reinstalling over an identical
                // version is refused.
                if (version.Equals(installingVersion))
                {
                    _mainWindow.ShowErrorMessage(Resources.ExceptionCantUpgrade);

                    return false;
                }

                if (!ValidateInstalledLanguages(installedApplicationLocation))
                {
                    _mainWindow.ShowErrorMessage(Resources.ExceptionInstalledLanguageMismatch);

                    return false;
                }

                if (!ValidateNotInUse(installedApplicationLocation))
                {
                    _mainWindow.ShowErrorMessage(Resources.ExceptionInstalledVersionInUse);

                    return false;
                }

                _mainWindow.InstallData.ReadyToUpdateText = string.Format(CultureInfo.InvariantCulture, Resources.ReadyToUpdateText,
                    version.VersionDescription, installingVersion.VersionDescription);
                _mainWindow.InstallData.OverwriteOlderVersion = true;

                // When only the revision differs, the existing licence is kept; any larger change
                // requires a new licence, with text naming the old version, the new version and
                // the licence version.
                if (version.IsIdenticalRevisionVersion(installingVersion))
                {
                    _mainWindow.InstallData.LicenseRequired = false;
                }
                else
                {
                    _mainWindow.InstallData.LicenseRequired = true;
                    _mainWindow.InstallData.EnterLicenseText = string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.LicenseUpdateText,
                        version.VersionDescription,
                        installingVersion.VersionDescription,
                        installingVersion.LicenseVersionDescription);
                }

                return true;
            }
            catch (FileNotFoundException ex)
            {
                // The location and the file system's own message are shown on separate lines.
                _mainWindow.ShowErrorMessage(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ExceptionInvalidInstallationLocation,
                    installedApplicationLocation) + "\n" + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Fails when cytador.exe, acc_lib.fxp or any language file of an installed language is open.
        /// The language checks run only after the main files pass.
        /// </summary>
        private bool ValidateNotInUse(string path)
        {
            var result = !_fileSystem.FileInUse(Path.Combine(path, "cytador.exe")) &&
                         !_fileSystem.FileInUse(Path.Combine(path, "acc_lib.fxp"));

            if (result)
            {
                var installedLanguages = GetInstalledLanguages(path);
                foreach (var language in installedLanguages)
                {
                    // The && short-circuits, so once a file is found open, the remaining languages
                    // are not checked.
                    result = result &&
                             !_fileSystem.FileInUse(Path.Combine(path, language, "local.app")) &&
                             !_fileSystem.FileInUse(Path.Combine(path, language, "bck_msg.txt")) &&
                             !_fileSystem.FileInUse(Path.Combine(path, language, "report.app"));
                }
            }

            return result;
        }

        /// <summary>
        /// Used only by CheckDraneTiaInstallLocation, before the files-in-use check.
        /// </summary>
        private bool ValidateInstalledLanguages(string path)
        {
            var installedLanguages = GetInstalledLanguages(path);

            return CheckLanguages(installedLanguages);
        }

        /// <summary>
        /// Passes with zero or one complete language folder; for example, two complete language
        /// folders give false and the language mismatch error.
        /// </summary>
        private static bool CheckLanguages(IList<string> installedLanguages)
        {
            const int MinNrLanguagesToBeInstalled = 1;
            if (installedLanguages.Count > MinNrLanguagesToBeInstalled)
                return false;

            return true;
        }

        /// <summary>
        /// A language counts only when its folder exists and holds local.app, bck_msg.txt and
        /// report.app; a folder that lacks any of these files is not counted.
        /// </summary>
        private IList<string> GetInstalledLanguages(string path)
        {
            
            var installedLanguages = new List<string>();

            foreach (var language in LanguageInfo.Languages)
            {
                var languagePath = LanguageInfo.GetLanguagePath(path, language);

                if (_fileSystem.DirectoryExists(languagePath))
                {
                    if (_fileSystem.FileExists(Path.Combine(languagePath, "local.app")) &&
                        _fileSystem.FileExists(Path.Combine(languagePath, "bck_msg.txt")) &&
                        _fileSystem.FileExists(Path.Combine(languagePath, "report.app")))
                        installedLanguages.Add(language);
                }
            }

            return installedLanguages;
        }

        /// <summary>
        /// Rejects the communication service folder when NativeMethods.PathIsNetworkPath reports it
        /// as a network path.
        /// </summary>
        private bool CheckCommunicationServiceInstallLocation(string communicationServiceInstallLocation)
        {
            if (NativeMethods.PathIsNetworkPath(communicationServiceInstallLocation))
            {
                _mainWindow.ShowErrorMessage(Resources.ExceptionCantInstallOnNetWork);
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty system tables location, meaning system.ini is missing or has no entry, passes;
        /// so do UNC roots, since IsDisk rejects them. Any drive letter that is not a fixed disk,
        /// for example a mapped Z:, fails.
        /// </summary>
        private bool CheckNoMappedDrivesForSystemLocation(string installLocation)
        {
            var result = true;

            var systemInstallLocation = GetSystemInstallLocation(installLocation);

            if (!string.IsNullOrEmpty(systemInstallLocation))
            {
                var pathRoot = Path.GetPathRoot(systemInstallLocation);
                if (IsDisk(pathRoot))
                {
                    if (GetDriveType(pathRoot) != DriveType.Fixed)
                    {
                        _mainWindow.ShowErrorMessage(Resources.ExceptionSystemLocationCantBeOnMappedShare);

                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads system_tables_loc from the system section of system.ini in the install folder.
        /// </summary>
        private static string GetSystemInstallLocation(string installLocation)
        {
            var ini = Path.Combine(installLocation, "system.ini");

            return ReadIni(ini);
        }

        /// <summary>
        /// Starts with 256 characters and doubles the buffer each time the returned length is 255,
        /// then 511, and so on, which means the value was cut off. A return of 0 stops the loop
        /// with an empty string.
        /// </summary>
        private static String ReadIni(String iniFile)
        {
            var chars = new char[256];
            var systemInstallLocation = "";

            // Without the file, the API is not called and an empty string is returned.
            if (File.Exists(iniFile))
            {
                while (true)
                {
                    var returnValue = GetPrivateProfileString("system", "system_tables_loc", null,
                        chars, chars.Length, iniFile);
                    if (returnValue == 0)
                    {
                        break;
                    }

                    if (returnValue == chars.Length - 1)
                    {
                        chars = new char[chars.Length*2];
                    }
                    else
                    {
                        systemInstallLocation = new string(chars, 0, returnValue);
                        break;
                    }
                }
            }
            return systemInstallLocation;
        }

        /// <summary>
        /// The instance transform is built from the server package, the next instance number and
        /// the ServerMsiFileTime host variable. Its location is stored in
        /// InstanceTransformFileLocation. Every caller here leaves productCode null.
        /// </summary>
        private void GenerateInstanceTransformAndSetPathInWix(Guid? productCode = null)
        {
            string serverMsiFileTime = _mainWindow.GetStringVariable("ServerMsiFileTime");
            var instanceTransform = _instanceGenerator.GetInstanceTransform(
                _mainWindow.GetServerPackageInformation(), productCode, GetNextInstanceNumber(), serverMsiFileTime);
            _mainWindow.SetStringVariable("InstanceTransformFileLocation", instanceTransform);
        }

        /// <summary>
        /// Sets ForceAllUsers to "1" when the folder lies under the 32-bit Program Files folder and
        /// to "{}" otherwise.
        /// </summary>
        private void SetAllUsersBasedOnInstallLocation(string installationLocation)
        {
            string forceAllUsers;
            string programPathX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            // Off Windows (Mono) there is no 32-bit Program Files folder: GetFolderPath answers an
            // empty string, which Uri refuses, so no location counts as under it.
            if (string.IsNullOrEmpty(programPathX86))
            {
                _mainWindow.SetStringVariable("ForceAllUsers", "{}");
                return;
            }

            // Both paths are normalised so that case, trailing separators and relative parts do
            // not affect the prefix test. For example, "c:\program files (x86)\DraneTia_2" starts
            // with "C:\PROGRAM FILES (X86)" and gives "1".
            var normalizedInstallationLocation = NormalizePath(installationLocation);
            var normalizedProgramPathX86 = NormalizePath(programPathX86);
            var installingInProgramFilesDraneTia = normalizedInstallationLocation.StartsWith(normalizedProgramPathX86, StringComparison.OrdinalIgnoreCase);
            if (installingInProgramFilesDraneTia)
            {
                forceAllUsers = "1";
            }
            else
            {
                forceAllUsers = "{}";
            }

            _mainWindow.SetStringVariable("ForceAllUsers", forceAllUsers);
        }

        /// <summary>
        /// The path must be absolute, because the Uri constructor rejects relative strings;
        /// LocalPath then turns it back into a file system path before it is trimmed and
        /// upper-cased.
        /// </summary>
        private static string NormalizePath(string path)
        {
            return Path.GetFullPath(new Uri(path).LocalPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                .ToUpperInvariant();
        }

        /// <summary>
        /// Relies on NextStep having already checked SelectedInstalledApplicationIndex against the
        /// list.
        /// </summary>
        private void SetSelectedInstallationLocation()
        {
            var installedApplicationInfo =
                            _mainWindow.InstallData.InstalledApplications[
                                _mainWindow.InstallData.SelectedInstalledApplicationIndex];

            // The existing install's folder is converted to UNC form, just as manually entered
            // paths are in CheckInstallPath.
            _mainWindow.InstallData.DraneTiaInstallationPath = ConvertToUncPath(installedApplicationInfo.InstallLocation);
            _mainWindow.SetStringVariable("InstallFolder",
                _mainWindow.InstallData.DraneTiaInstallationPath);
            GenerateInstanceTransformAndSetPathInWix();
            SetAllUsersBasedOnInstallLocation(_mainWindow.InstallData.DraneTiaInstallationPath);

            if (_mainWindow.InstallData.InstalledCommunicationServices != null &&
                _mainWindow.InstallData.InstalledCommunicationServices.Count > 0)
            {
                // When communication services are installed, the first one's folder is used as the
                // second install folder.
                installedApplicationInfo = _mainWindow.InstallData.InstalledCommunicationServices[0];

                _mainWindow.InstallData.CommunicationServiceInstallationPath =
                    installedApplicationInfo.InstallLocation;
                _mainWindow.SetStringVariable("InstallFolder2",
                    _mainWindow.InstallData.CommunicationServiceInstallationPath);
            }

            // Make sure the detect actions set the correct variables.
            _mainWindow.Detect();
        }

        /// <summary>
        /// The raw defaults are read from the host only while both cached paths are empty. This
        /// matters because the manual step overwrites InstallFolder with the suffixed path:
        /// rereading it would stack suffixes, giving "..._2_2".
        /// </summary>
        private void LoadDefaultInstallLocations()
        {
            if (string.IsNullOrEmpty(_draneTiaInstallPath) && string.IsNullOrEmpty(_acsInstallPath))
            {
                _draneTiaInstallPath = _mainWindow.GetStringVariable("InstallFolder");
                _acsInstallPath = _mainWindow.GetStringVariable("InstallFolder2");
            }

            // Instance 0 uses the default folder as it is. For example, with
            // "[ProgramFilesFolder]DraneTia" and instance 2 the result is that folder with "_2"
            // appended.
            if (_mainWindow.InstallData.NextInstanceNumber > 0)
            {
                _mainWindow.InstallData.DraneTiaInstallationPath =
                    string.Concat(ReplaceProgramFolderPlaceholder(_draneTiaInstallPath),
                        "_", _mainWindow.InstallData.NextInstanceNumber);
            }
            else
                _mainWindow.InstallData.DraneTiaInstallationPath = ReplaceProgramFolderPlaceholder(_draneTiaInstallPath);

            // An existing communication service keeps its current folder; otherwise the default
            // with the placeholder replaced is used.
            if (_mainWindow.InstallData.InstalledCommunicationServices == null ||
                                            _mainWindow.InstallData.InstalledCommunicationServices.Count == 0)
                _mainWindow.InstallData.CommunicationServiceInstallationPath = ReplaceProgramFolderPlaceholder(_acsInstallPath);
            else
                _mainWindow.InstallData.CommunicationServiceInstallationPath = _mainWindow.InstallData.InstalledCommunicationServices[0].InstallLocation;
        }

        /// <summary>
        /// A null or empty path is returned unchanged; otherwise only the exact, case-sensitive
        /// text "[ProgramFilesFolder]" is replaced with the host's ProgramFilesFolder value.
        /// </summary>
        private string ReplaceProgramFolderPlaceholder(string basePath)
        {
            if (string.IsNullOrEmpty(basePath))
            {
                return basePath;
            }
            var baseReplacedPath = basePath.Replace("[ProgramFilesFolder]", _mainWindow.GetStringVariable("ProgramFilesFolder"));
            return baseReplacedPath;
        }

        /// <summary>
        /// Recomputes the route NextStep took from the installed list and the InstallData flags; it
        /// returns false and leaves previousStep alone for Welcome and for the pages during and
        /// after installation.
        /// </summary>
        public bool PreviousStep(WizardStepIndex currentStep, ref WizardStepIndex previousStep)
        {
            switch (currentStep)
            {
                case WizardStepIndex.SelectInstalledApplication:
                    previousStep = WizardStepIndex.Welcome;
                    return true;
                case WizardStepIndex.ManualSelectInstallLocation:
                    if (GetInstalledDraneTias().Any())
                    {
                        previousStep = WizardStepIndex.SelectInstalledApplication;
                    }
                    else
                    {
                        previousStep = WizardStepIndex.Welcome;
                    }
                    return true;
                case WizardStepIndex.EnterLicense:
                    if (GetInstalledDraneTias().Any() && _mainWindow.InstallData.ModifyExistingInstance)
                    {
                        previousStep = WizardStepIndex.SelectInstalledApplication;
                    }
                    else
                    {
                        previousStep = WizardStepIndex.ManualSelectInstallLocation;
                    }
                    return true;
                case WizardStepIndex.ReadyToInstall:
                    // The licence page comes before ReadyToInstall whenever LicenseRequired is
                    // set, so it is checked before the install mode.
                    if (_mainWindow.InstallData.LicenseRequired)
                    {
                        previousStep = WizardStepIndex.EnterLicense;
                    }
                    else
                    if (GetInstalledDraneTias().Any() && _mainWindow.InstallData.ModifyExistingInstance)
                    {
                        previousStep = WizardStepIndex.SelectInstalledApplication;
                    }
                    else
                    {
                        previousStep = WizardStepIndex.ManualSelectInstallLocation;
                    }
                    return true;
                case WizardStepIndex.Welcome:
                case WizardStepIndex.Install:
                case WizardStepIndex.InstallCompleted:
                case WizardStepIndex.InstallFailed:
                case WizardStepIndex.WizardCanceled:
                    return false;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown step: '{0}'.", currentStep));
            }
        }
    }
}
