/*
 * Finds installed applications in the Windows Uninstall registry through IRegistry. Lookup works
 * either by the ProductGuid value stored in each uninstall entry or by the products registered
 * under a Windows Installer upgrade code. Both lookups turn an uninstall key into an
 * ApplicationInfo with GetApplicationInfo, which returns null for unreadable or invalid entries,
 * and those entries are dropped. The ProductGuid lookup also requires cytador.exe in the install
 * location through IFileSystem and keeps one entry per location. GetNextInstanceNumber counts
 * matching entries the same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Wrapper around Windows Installer functions to detect installed applications.
    /// </summary>
    public sealed class InstalledApplications : IInstalledApplications
    {
        /// <summary>
        /// Both dependencies are checked for null and assigned only in the constructor.
        /// </summary>
        private IRegistry _registry;
        private IFileSystem _fileSystem;


        public InstalledApplications(IRegistry registry, IFileSystem fileSystem)
        {
            if (null == registry)
            {
                throw new ArgumentNullException("registry");
            }
            if (null == fileSystem)
            {
                throw new ArgumentNullException("fileSystem");
            }

            _registry = registry;
            _fileSystem = fileSystem;
        }
        /// <summary>
        /// Gets a list of installed products with a given ProductCode GUID.
        /// </summary>
        /// <param name="productId">ProductCode.</param>
        /// <returns>List of application information objects.</returns>
        public ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUninstall(Guid productId)
        {
            ObservableCollection<ApplicationInfo> perProductApps = new ObservableCollection<ApplicationInfo>();
            // Matching uses the ProductGuid value inside each uninstall entry, not the key name.
            // Because GetApplicationId returns Guid.Empty for a missing or invalid value, passing
            // Guid.Empty selects all such entries.
            foreach (IRegistryKey sub in this.GetApplicationKeys())
            {
                Guid guidProductCode = GetApplicationId(sub);
                if (guidProductCode == productId)
                {
                    ApplicationInfo app = GetApplicationInfo(sub);
                    if (app != null)
                    {
                        // Entries whose install location lacks cytador.exe are skipped.
                        if (_fileSystem.FileExists(Path.Combine(app.InstallLocation, "cytador.exe")))
                        {
                            // Two entries count as the same installation when their cytador.exe
                            // paths match ignoring case, and only one per path is kept.
                            ApplicationInfo oldApp = perProductApps.FirstOrDefault(r => Path.Combine(r.InstallLocation, "cytador.exe").Equals(Path.Combine(app.InstallLocation, "cytador.exe"), StringComparison.OrdinalIgnoreCase));
                            if (oldApp != null)
                            {
                                try
                                {
                                    // A later entry replaces the kept one only if both
                                    // DisplayVersions parse as System.Version and the new one is
                                    // strictly higher; for example, "15.1.2" beats "15.1.0". A
                                    // version that does not parse, such as "9" with one part,
                                    // throws, and the kept entry stays.
                                    if (new Version(oldApp.DisplayVersion) < new Version(app.DisplayVersion))
                                    {
                                        perProductApps.Remove(oldApp);
                                        perProductApps.Add(app);
                                    }
                                }
                                catch (FormatException) { }
                                catch (ArgumentException) { }
                                catch (OverflowException) { }
                            }
                            else
                                perProductApps.Add(app);
                        }
                    }
                }
            }

            return perProductApps;
        }

        /// <summary>
        /// Gets the list of installed applications using an Upgrade GUID.
        /// </summary>
        /// <param name="upgradeCode">The UpgradeCode GUID to collect the installed applications from.</param>
        /// <returns>The list of installed applications.</returns>
        public ObservableCollection<ApplicationInfo> GetInstalledApplicationsFromUpgradeCode(Guid upgradeCode)
        {
            ObservableCollection<ApplicationInfo> perProductApps = new ObservableCollection<ApplicationInfo>();
            // Each product's uninstall entry is opened by its GUID in the braced "B" format.
            // Missing keys and unreadable entries are skipped. There is no cytador.exe check or
            // per-location filtering here.
            foreach (var product in GetProductsForUpgrade(upgradeCode))
            {
                IRegistryKey uninstallKey = _registry.OpenLocalMachineSubkey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + product.ToString("B"));
                ApplicationInfo app = uninstallKey != null ? GetApplicationInfo(uninstallKey) : null;
                if (app != null)
                {
                    perProductApps.Add(app);
                }
            }

            return perProductApps;
        }

        /// <summary>
        /// Returns how many uninstall entries carry this ProductGuid. The first instance therefore
        /// gets 0, and with two already present the next gets 2.
        /// </summary>
        public int GetNextInstanceNumber(Guid productId)
        {
            int n = 0;
            foreach (IRegistryKey sub in this.GetApplicationKeys())
            {
                Guid guidProductCode = GetApplicationId(sub);
                if (guidProductCode == productId)
                {
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Reads application information from a registry key.
        /// </summary>
        /// <param name="applicationKey">The registry key for the application.</param>
        /// <returns>The application information. Can be <b>null</b> if an error occurred (e.g. the uninstall key is not readable).</returns>
        private static ApplicationInfo GetApplicationInfo(IRegistryKey applicationKey)
        {
            string displayName = null;
            string displayVersion = null;
            string installLocation = null;
            Guid productCode = Guid.Empty;
            // A null value makes the ApplicationInfo constructor throw ArgumentNullException,
            // which the ArgumentException handler catches. A value of another type fails the
            // string cast with InvalidCastException. In both cases a trace warning is written and
            // null is returned.
            try
            {
                displayName = (string)applicationKey.GetValue("DisplayName");
                displayVersion = (string)applicationKey.GetValue("DisplayVersion");
                installLocation = (string)applicationKey.GetValue("InstallLocation");

                // The product code here comes from the key's Name, not from a value. A Name that
                // does not parse as a GUID gives Guid.Empty.
                if (!Guid.TryParse(applicationKey.Name, out productCode))
                    productCode = Guid.Empty;

                return new ApplicationInfo(displayName, displayVersion, installLocation, productCode);
            }
            catch (UnauthorizedAccessException)
            {
                Trace.TraceWarning(string.Format(CultureInfo.CurrentCulture, "Unable to read data from uninstall key: ProductGuid={0}", productCode));
            }
            catch (InvalidCastException)
            {
                Trace.TraceWarning(string.Format(CultureInfo.CurrentCulture, "Invalid data in uninstall key: ProductGuid={0}", productCode));
            }
            catch (ArgumentException)
            {
                Trace.TraceWarning(string.Format(CultureInfo.CurrentCulture, "Invalid uninstall key: ProductGuid={0}, DisplayName={1}, DisplayVersion={2}, InstallLocation={3}", productCode, displayName ?? "<null>", displayVersion ?? "<null>", installLocation ?? "<null>"));
            }
            return null;
        }

        private static Guid GetApplicationId(IRegistryKey applicationKey)
        {
            // Returns Guid.Empty when the ProductGuid value is empty or missing, when it does not
            // parse as a GUID, or when access is denied. The bare catch swallows the Guid
            // constructor's format error.
            try
            {
                string productGuid = (string)applicationKey.GetValue("ProductGuid");
                if (!string.IsNullOrEmpty(productGuid))
                {
                    try
                    {
                        return new Guid(productGuid);
                    }
                    catch
                    {
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                Trace.TraceWarning(string.Format(CultureInfo.CurrentCulture, "Unable to read data from uninstall key: Uninstall key={0}", applicationKey.Name));
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Gets all application keys in HKLM.
        /// </summary>
        /// <returns>The key names.</returns>
        private IEnumerable<IRegistryKey> GetApplicationKeys()
        {
            // The list is filled eagerly. If access is denied partway through, the keys opened so
            // far are returned.
            List<IRegistryKey> applicationKeys = new List<IRegistryKey>();
            try
            {
                IRegistryKey uninstallKey = _registry.OpenLocalMachineSubkey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                foreach (string name in uninstallKey.GetSubkeyNames())
                {
                    IRegistryKey subKey = uninstallKey.OpenSubkey(name);
                    applicationKeys.Add(subKey);
                }
            }
            catch (UnauthorizedAccessException)
            {
                Trace.TraceWarning(@"Unable to read keys from SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            }

            return applicationKeys;
        }
        /// <summary>
        /// Gets all Products with the same UpgradeCode
        /// </summary>
        /// <param name="upgradeCode"></param>
        /// <returns></returns>
        private IEnumerable<Guid> GetProductsForUpgrade(Guid upgradeCode)
        {
            // The UpgradeCodes key is named with the form produced by
            // Registry.ConvertToRegistryFormat, and each value name under it is turned back into a
            // product GUID with ConvertFromRegistryFormat.
            var upgradeCodeString = Registry.ConvertToRegistryFormat(upgradeCode);
            List<Guid> products = new List<Guid>();
            try
            {
                IRegistryKey keyPerUpgradeCode = _registry.OpenLocalMachineSubkey(@"SOFTWARE\Classes\Installer\UpgradeCodes\" + upgradeCodeString);
                if (keyPerUpgradeCode != null)
                {
                    foreach (string key in keyPerUpgradeCode.GetValueNames())

                    {
                        // Empty value names are skipped, and a missing upgrade key gives an empty
                        // list.
                        if (!string.IsNullOrEmpty(key))
                            products.Add(Registry.ConvertFromRegistryFormat(key));
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                Trace.TraceWarning(@"Unable to read keys from SOFTWARE\Classes\Installer\UpgradeCodes\" + upgradeCodeString);
            }

            return products;
        }
    }
}
