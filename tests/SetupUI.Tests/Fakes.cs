using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Resources;
using System.ServiceProcess;
using DraneTiaSetupUI;

namespace SetupUI.Tests
{
    /// <summary>Plays the window's part for MainWindowProcess: engine variables, calls and messages are recorded.</summary>
    internal sealed class FakeMainWindow : IMainWindow
    {
        public InstallerInfo InstallData { get; set; } = new InstallerInfo();
        public Dictionary<string, string> Variables { get; } = new Dictionary<string, string>();
        public List<string> Calls { get; } = new List<string>();
        public List<string> Errors { get; } = new List<string>();
        public PackageInformation Server { get; set; } = new PackageInformation { Package = "Server", DisplayName = "DraneTia", Version = "10.1.203" };

        public void Detect() => Calls.Add("Detect");
        public void Install() => Calls.Add("Install");
        public void Uninstall() => Calls.Add("Uninstall");
        public PackageInformation GetServerPackageInformation() => Server;
        /// <summary>
        /// A variable that was never set reads as null.
        /// </summary>
        public string GetStringVariable(string name) => Variables.TryGetValue(name, out var value) ? value : null;
        public void SetStringVariable(string name, string value) => Variables[name] = value;
        public void ShowErrorMessage(string message) => Errors.Add(message);
    }

    /// <summary>A file system of named files, folders, files in use and one file version.</summary>
    internal sealed class FakeFileSystem : IFileSystem
    {
        public HashSet<string> Files { get; } = new HashSet<string>();
        public HashSet<string> Directories { get; } = new HashSet<string>();
        public HashSet<string> InUse { get; } = new HashSet<string>();
        public ApplicationVersion Version { get; set; }

        public bool FileExists(string fileName) => Files.Contains(fileName);
        public bool DirectoryExists(string path) => Directories.Contains(path);
        public bool FileInUse(string fileName) => InUse.Contains(fileName);
        /// <summary>
        /// Every file reports the same version, which is null until set.
        /// </summary>
        public ApplicationVersion GetFileVersionInfo(string file) => Version;
        /// <summary>
        /// Any code path that writes a file fails under this fake.
        /// </summary>
        public void WriteFile(string fileName, string content) => throw new NotSupportedException();
    }

    internal sealed class FakeInstalledApplications : IInstalledApplications
    {
        public ObservableCollection<ApplicationInfo> Applications { get; } = new ObservableCollection<ApplicationInfo>();
        public ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUninstall(Guid productId) => Applications;
        public ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUpgradeCode(Guid upgradeCode) => new ObservableCollection<ApplicationInfo>();
        /// <summary>
        /// The next instance number is the count of listed applications; two listed gives 2.
        /// Lookups by upgrade code always come back empty.
        /// </summary>
        public int GetNextInstanceNumber(Guid productId) => Applications.Count;
    }

    /// <summary>Stand-in for the Windows service controller: one service whose status Start and Stop change.</summary>
    internal sealed class FakeServiceControllerFactory : IServiceControllerFactory, IServiceController
    {
        public ServiceControllerStatus Status { get; set; }
        public string Name { get; set; }
        public bool ServiceExists(string serviceName) => serviceName == Name;
        public IServiceController CreateServiceController(string serviceName) => this;
        public void Start() => Status = ServiceControllerStatus.Running;
        public void Stop() => Status = ServiceControllerStatus.Stopped;
    }

    internal static class Text
    {
        /// <summary>
        /// Messages are read from the setup UI's own resources, so tests compare against the same
        /// text the UI shows.
        /// </summary>
        private static readonly ResourceManager _resources = new ResourceManager("DraneTiaSetupUI.Properties.Resources", typeof(MainWindowProcess).Assembly);

        public static string Of(string name) => _resources.GetString(name);
    }
}
