using System;
using System.Globalization;
using System.Text;
using System.Diagnostics;
using DraneTiaSetupUI.Properties;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Version object that supports comparisons.
    /// </summary>
    public sealed class ApplicationVersion
    {
        /// <summary>
        /// Minor2 stays null until one of the factory methods sets it. Equals and the ordering
        /// operators call members on Minor2, so set it before comparing.
        /// </summary>
        public ApplicationVersion()
        {
        }

        public int Major { get; set; }

        public int Minor { get; set; }

        public string Minor2 { get; set; }

        public int Revision { get; set; }

        public int ServicePack { get; set; }

        /// <summary>
        /// Creates an application version object based on the display version string.
        /// </summary>
        /// <param name="displayVersion">The display version string.</param>
        /// <returns>The application version object.</returns>
        public static ApplicationVersion FromDisplayVersion(string displayVersion)
        {
            if (null == displayVersion)
            {
                throw new ArgumentNullException("displayVersion");
            }

            ApplicationVersion version = new ApplicationVersion();

            // The third part holds the letter number followed by a two-digit service pack.
            // "9.0.503" gives Major 9, Minor 0, Minor2 "E" and ServicePack 3.
            string[] versionParts = displayVersion.Split('.');
            version.Major = StringToInt(versionParts[0]);
            // A version with only one or two parts has an empty Minor2.
            version.Minor2 = "";
            if (2 <= versionParts.Length)
            {
                version.Minor = StringToInt(versionParts[1]);
            }
            if (3 <= versionParts.Length)
            {
                //Minor2 may be Letter A:=1; B:=2 up to Z:=26
                string typeAndVersion = versionParts[2];
                // Two characters or fewer are read as the service pack only, with no letter.
                // "9.1.02" gives Minor2 "" and ServicePack 2.
                if (typeAndVersion.Length > 2)
                {
                    string minor2 = typeAndVersion.Substring(0, typeAndVersion.Length - 2);
                    string sp = typeAndVersion.Substring(typeAndVersion.Length - 2);
                    version.Minor2 = NumToChar(StringToInt(minor2));
                    version.ServicePack = StringToInt(sp);
                }
                else
                {
                    version.Minor2 = "";
                    version.ServicePack = StringToInt(typeAndVersion);
                }
            }
            return version;
        }

        /// <summary>
        /// Creates an application version object based on the file versions.
        /// </summary>
        /// <param name="versionInfo">The file version object (e.g. from CytaDorAdmin file).</param>
        /// <returns>The application version object.</returns>
        public static ApplicationVersion FromFileVersion(FileVersionInfo versionInfo)
        {
            if (null == versionInfo)
            {
                throw new ArgumentNullException("versionInfo");
            }

            ApplicationVersion version = FromFileVersionInternal(versionInfo.ProductMajorPart, versionInfo.ProductMinorPart, versionInfo.ProductBuildPart);

            return version;
        }

        // Internal version that can be unit tested.
        private static ApplicationVersion FromFileVersionInternal(int major, int minor, int build)
        {
            ApplicationVersion version = new ApplicationVersion();
            version.Major = major;
            // The product minor part packs the minor number and the letter together. Minor 105
            // gives Minor 1 and Minor2 "E".
            version.Minor = minor / 100;
            version.Minor2 = NumToChar(minor % 100);

            // Maintenance was not numbered before version 9e.
            if (version.Major < 9 || (9 == version.Major && 0 == version.Minor && String.Compare(version.Minor2, "E", StringComparison.OrdinalIgnoreCase) < 0))
            {
                version.Revision = build / 1000;
                version.ServicePack = 0;
            }
            else
            {
                // From 9.0E on, the build packs revision and service pack. Build 1203 gives
                // Revision 12 and ServicePack 3.
                version.Revision = build / 100;
                version.ServicePack = build % 100;
            }

            return version;
        }

        /// <summary>
        /// Determines whether the values of two objects are equal. Major, minor and service pack but not the revision are considered.
        /// </summary>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if the major, minor and service pack are equal.</returns>
        public override bool Equals(object obj)
        {
            ApplicationVersion version = obj as ApplicationVersion;
            if (null == version)
            {
                return base.Equals(obj);
            }

            return (Major == version.Major && Minor == version.Minor && Minor2.Equals(version.Minor2, StringComparison.OrdinalIgnoreCase) && Revision == version.Revision && ServicePack == version.ServicePack);
        }

        /// <summary>
        /// Determines whether the values of two objects are equal. Major, Minor are considered.
        /// </summary>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if the major, minor and revision are equal.</returns>
        public bool IsIdenticalRevisionVersion(object value)
        {
            ApplicationVersion version = value as ApplicationVersion;
            if (null == version)
            {
                return false;
            }

            return (Major == version.Major && Minor == version.Minor && Minor2.Equals(version.Minor2, StringComparison.OrdinalIgnoreCase) && Revision == version.Revision);
        }

        /// <summary>
        /// Compares two versions for ordering purposes.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="last">The comparand.</param>
        /// <returns>True when the first version occurs before the last one.</returns>
        public static bool operator <(ApplicationVersion first, ApplicationVersion last)
        {
            if (null == first)
            {
                return false;
            }
            else if (null == last)
            {
                return false;
            }

            return first.Major < last.Major ||
                (first.Major == last.Major && first.Minor < last.Minor) ||
                (first.Major == last.Major && first.Minor == last.Minor && string.Compare(first.Minor2, last.Minor2, StringComparison.OrdinalIgnoreCase) < 0) ||
                (first.Major == last.Major && first.Minor == last.Minor && first.Minor2.Equals(last.Minor2, StringComparison.OrdinalIgnoreCase) && first.Revision < last.Revision) ||
            first.Major == last.Major && first.Minor == last.Minor && first.Minor2.Equals(last.Minor2, StringComparison.OrdinalIgnoreCase) && first.Revision == last.Revision && first.ServicePack < last.ServicePack;
        }

        /// <summary>
        /// Compares two versions for desecending ordering purposes.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="last">The comparand.</param>
        /// <returns>True when the first version occurs before the last one.</returns>
        public static bool operator >(ApplicationVersion first, ApplicationVersion last)
        {
            if (null == first)
            {
                return false;
            }
            else if (null == last)
            {
                return false;
            }

            return first.Major > last.Major ||
                (first.Major == last.Major && first.Minor > last.Minor) ||
                (first.Major == last.Major && first.Minor == last.Minor && string.Compare(first.Minor2, last.Minor2, StringComparison.OrdinalIgnoreCase) > 0) ||
                (first.Major == last.Major && first.Minor == last.Minor && first.Minor2.Equals(last.Minor2, StringComparison.OrdinalIgnoreCase) && first.Revision > last.Revision) ||
            first.Major == last.Major && first.Minor == last.Minor && first.Minor2.Equals(last.Minor2, StringComparison.OrdinalIgnoreCase) && first.Revision == last.Revision && first.ServicePack > last.ServicePack;
        }

        /// <summary>
        /// Returns a hash code that summarizes this licensing version.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Revision is left out of the hash. That keeps the hash consistent with Equals, since
            // equal versions still hash alike.
            return Major.GetHashCode() ^ Minor.GetHashCode() ^ (Minor2 ?? "").GetHashCode() ^ ServicePack.GetHashCode();
        }

        /// <summary>
        /// Displays a human-readable representation of the version.
        /// </summary>
        /// <returns>The user-friendly representation.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}{2}", Major, Minor, FormatVersionLetter(this.Minor2));
            if (Revision > 0)
            {
                sb.Append(' ').Append(Resources.Revision).Append(Revision.ToString(CultureInfo.InvariantCulture));
            }
            if (ServicePack > 0)
            {
                sb.Append(' ').Append(Resources.ServicePack).Append(' ').Append(NumToChar(ServicePack));
            }

            return sb.ToString();
        }

        public string LicenseVersionDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Majors above 23 are shown with a "20" prefix, so 24 shows as "2024". A minor of
                // 0 is then omitted.
                if (Major > 23)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "20{0}", Major);
                    if (Minor > 0)
                        sb.AppendFormat(CultureInfo.InvariantCulture, ".{0}", Minor);
                    if (Minor2 != null)
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", FormatVersionLetter(this.Minor2));
                }
                else
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", Major);
                    sb.AppendFormat(CultureInfo.InvariantCulture, ".{0}", Minor);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", FormatVersionLetter(this.Minor2));
                }
                if (Revision > 0)
                {
                    sb.Append(' ').Append(Resources.Revision).Append(Revision.ToString(CultureInfo.InvariantCulture));
                }
                return sb.ToString();
            }
        }

        public string VersionDescription
        {
            get
            {
                var sb = new StringBuilder();
                if (Major > 23)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "20{0}", Major);
                    if (Minor > 0)
                        sb.AppendFormat(CultureInfo.InvariantCulture, ".{0}", Minor);
                    if (Minor2 != null)
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", FormatVersionLetter(this.Minor2));
                }
                else
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", Major);
                    sb.AppendFormat(CultureInfo.InvariantCulture, ".{0}", Minor);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", FormatVersionLetter(this.Minor2));
                }
                if (Revision > 0)
                {
                    sb.Append(' ').Append(Resources.Revision).Append(Revision.ToString(CultureInfo.InvariantCulture));
                }
                if (ServicePack > 0)
                {
                    sb.Append(' ').Append(Resources.ServicePack).Append(' ').Append(NumToChar(ServicePack));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Gives the short version code used in license data. 10.1B revision 3 gives "1001B0300" (9
        /// characters). 9.0E revision 2 gives "90E20" (5 characters), which the license check
        /// treats as the short form.
        /// </summary>
        public string ToLicenseVersion()
        {
            string returnString;
            string minor = Minor2;

            // A missing letter is written as "-" so the code keeps its fixed positions.
            if (string.IsNullOrEmpty(minor))
                minor = "-";
            if (Major > 9)
            {
                returnString = string.Format(CultureInfo.InvariantCulture, "{0:D2}{1:D2}{2}{3:D2}00", Major, Minor, FormatVersionLetter(minor), Revision);
            }
            else
            {
                returnString = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}0", Major, Minor, FormatVersionLetter(minor), Revision);
            }

            return returnString;
        }

        private static int StringToInt(string text)
        {
            if (int.TryParse(text, out int result))
                return result;
            return 0;
        }

        /// <summary>
        /// Maps 1 to "A" and 26 to "Z". 0 maps to an empty string.
        /// </summary>
        private static string NumToChar(int num)
        {
            if (num == 0)
                return "";
            else
                return Convert.ToChar(65 + num - 1).ToString();
        }
        private static string FormatVersionLetter(string letter)
        {
            if (letter == null)
                return "";
            return letter.ToUpper(CultureInfo.CurrentCulture);
        }
    }
}
