using System;
using System.Diagnostics;
using System.Globalization;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Information about an installed application.
    /// </summary>
    [DebuggerDisplay("{DisplayName,nq} version {Version,nq} in {InstallLocation,nq}")]
    public sealed class ApplicationInfo
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ApplicationInfo"/> class.
        /// </summary>
        /// <param name="displayName">The displayed name of the application.</param>
        /// <param name="displayVersion">The version of the application.</param>
        /// <param name="installLocation">The path where the application is installed.</param>
        /// <param name="productCode">The ProductCode GUID.</param>
        public ApplicationInfo(string displayName, string displayVersion, string installLocation, Guid productCode)
        {
            // Display name, version and location are all required. GetApplicationInfo relies on
            // these exceptions to skip incomplete uninstall keys.
            if (null == displayName)
            {
                throw new ArgumentNullException("displayName");
            }
            if (null == displayVersion)
            {
                throw new ArgumentNullException("displayVersion");
            }
            if (null == installLocation)
            {
                throw new ArgumentNullException("installLocation");
            }
            this.DisplayName = displayName;
            this.DisplayVersion = displayVersion;
            // The version is parsed once, here. A malformed display version gives zero parts
            // rather than an exception.
            this.Version = ApplicationVersion.FromDisplayVersion(displayVersion);
            this.InstallLocation = installLocation;
            this.ProductCode = productCode;
        }

        /// <summary>
        /// Displayed name of the application.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Version of the application.
        /// </summary>
        public string DisplayVersion { get; private set; }

        /// <summary>
        /// Parsed form of DisplayVersion, used for ordering. Its missing parts default to 0 or an
        /// empty letter.
        /// </summary>
        public ApplicationVersion Version { get; private set; }


        /// <summary>
        /// Path where the application is installed.
        /// </summary>
        public string InstallLocation { get; private set; }


        /// <summary>
        /// ProductCode GUID.
        /// </summary>
        public Guid ProductCode { get; private set; }

        /// <summary>
        /// Displays a human-readable representation of the application installation.
        /// </summary>
        /// <returns>The user-friendly representation.</returns>
        public override string ToString()
        {
            // Shows name and location but not the version, so entries with the same name can still
            // be told apart.
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", DisplayName, InstallLocation);
        }
    }
}
