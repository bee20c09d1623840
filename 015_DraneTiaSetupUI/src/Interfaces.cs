using System;
using System.Collections.ObjectModel;
using System.ServiceProcess;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// The file system calls of the setup logic (implemented by <see cref="FileSystem"/>).
    /// </summary>
    public interface IFileSystem
    {
        bool FileExists(string fileName);
        bool DirectoryExists(string path);
        bool FileInUse(string fileName);
        ApplicationVersion GetFileVersionInfo(string file);
        void WriteFile(string fileName, string content);
    }

    /// <summary>
    /// Text access to the clipboard (implemented by <see cref="ClipboardHandler"/>).
    /// </summary>
    public interface IClipboardHandler
    {
        bool ContainsText();
        string ReadText();
    }

    /// <summary>
    /// A licence as entered or pasted, with its check and the licence file it writes.
    /// </summary>
    public interface IDraneTiaLicense
    {
        string LicenseName { get; set; }
        string SerialNumber { get; set; }
        string ModuleString { get; set; }
        string ControlNumber { get; set; }
        string VersionNumber { get; set; }
        string CustomerNumber { get; set; }
        string ActivationKey { get; set; }
        bool IsCorrectLicense();
        string WriteLicenseFile();
    }

    /// <summary>
    /// Installed applications as the Windows Installer registers them.
    /// </summary>
    public interface IInstalledApplications
    {
        ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUninstall(Guid productId);
        ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUpgradeCode(Guid upgradeCode);
        int GetNextInstanceNumber(Guid productId);
    }

    /// <summary>
    /// Read access to the local machine registry (implemented by <see cref="Registry"/>).
    /// </summary>
    public interface IRegistry
    {
        /// <summary>Returns null when the key does not exist.</summary>
        IRegistryKey OpenLocalMachineSubkey(string name);
    }

    public interface IRegistryKey
    {
        /// <summary>The last part of the key's path.</summary>
        string Name { get; }
        object GetValue(string name);
        string[] GetValueNames();
        string[] GetSubkeyNames();
        IRegistryKey OpenSubkey(string name);
    }

    /// <summary>
    /// Makes the multi-instance transform of the server package.
    /// </summary>
    public interface IInstanceGenerator
    {
        string GetInstanceTransform(PackageInformation information, Guid? newProductCode, int instanceNumber, string packageTime);
    }

    /// <summary>
    /// Finds Windows services and gives their controllers (implemented by <see cref="ServiceControllerFactory"/>).
    /// </summary>
    public interface IServiceControllerFactory
    {
        bool ServiceExists(string serviceName);
        IServiceController CreateServiceController(string serviceName);
    }

    /// <summary>
    /// The calls the setup makes on a service controller.
    /// </summary>
    public interface IServiceController
    {
        ServiceControllerStatus Status { get; }
        void Start();
        void Stop();
    }

    /// <summary>
    /// The window's part that <see cref="MainWindowProcess"/> uses: its data, the engine and messages.
    /// </summary>
    public interface IMainWindow
    {
        InstallerInfo InstallData { get; set; }
        void Detect();
        void Install();
        void Uninstall();
        PackageInformation GetServerPackageInformation();
        string GetStringVariable(string name);
        void SetStringVariable(string name, string value);
        void ShowErrorMessage(string message);
    }

    /// <summary>
    /// The wizard pages in the order of MainWindow.xaml; a value is the page's index in the wizard's items.
    /// </summary>
    public enum WizardStepIndex
    {
        Welcome,
        SelectInstalledApplication,
        ManualSelectInstallLocation,
        EnterLicense,
        ReadyToInstall,
        Install,
        InstallCompleted,
        InstallFailed,
        WizardCanceled
    }

    /// <summary>
    /// One package of the bundle, as read from BootstrapperApplicationData.xml.
    /// </summary>
    public sealed class PackageInformation
    {
        public string Package { get; set; }
        public string DisplayName { get; set; }
        public string ProductCode { get; set; }
        public string UpgradeCode { get; set; }
        public string Version { get; set; }
    }
}
