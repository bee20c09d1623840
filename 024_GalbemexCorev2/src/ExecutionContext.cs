using System;
using System.Linq;
using System.Reflection;
using Galbemex.Core.v2.IO;
using Galbemex.Core.v2.Text;

namespace Galbemex.Core.v2
{
    /// <summary>
    ///     The applications execution context.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         The execution context is used to describe an applications executing environment in a generic way.
    ///         Programs can adapt to their current invironment where ever this feature is used.
    ///     </para>
    ///     <para>
    ///          In the configurations used by <see cref="IConfigurationProvider" />'s all detected and internal variable has a effect.
    ///         Such as, how to read an XML configuration file, and what folders, directories and files related to the application are.
    ///         This is the reason why internal variables need to be maintained in a structure that is manipulatable from
    ///         where ever you are. This is not a symptom of "architectural smell" but an solution! Manipulate the internal variables
    ///         CALL BEFORE ANY OTHER USE OF "Galbemex.Core" tho! ... with the Services class ...
    ///     </para>
    /// </remarks>
	public class ExecutionContext : Variables
    {
	    /// <summary>
	    /// Variable names are case-sensitive for a root context; children inherit the parent's
	    /// setting instead.
	    /// </summary>
	    static readonly bool s_ignoreCase = false;
		/// <summary>
		/// Variables are written as %Name%, so "%CompanyName%" expands to the CompanyName variable.
		/// </summary>
		static readonly char s_variableDelimiter = '%';

        public static readonly string UserNameName                    = "UserName";
        public static readonly string CompanyNameName                 = "CompanyName";
		public static readonly string ApplicationDataDirectoryName    = "ApplicationDataDirectory";
		public static readonly string ApplicationNameName             = "ApplicationName";
		public static readonly string VersionNameName                 = "VersionName";
		public static readonly string CommonApplicationDataFolderName = "CommonApplicationDataFolder";
		public static readonly string LocalApplicationDataFolderName  = "LocalApplicationDataFolder";
		public static readonly string ApplicationDataRootFolderName   = "ApplicationDataRootFolder";
		public static readonly string OsCommonApplicationDataFolderName = "OsCommonApplicationDataFolder";
		public static readonly string OsApplicationDataFolderName     = "OsApplicationDataFolder";
		public static readonly string OsLocalApplicationDataFolderName = "OsLocalApplicationDataFolder";
        /// <summary>
        /// Hides the base Parent so callers get the typed context; the cast holds because CreateNew
        /// only makes ExecutionContext children.
        /// </summary>
        public new ExecutionContext Parent => (ExecutionContext) base.Parent;

        /// <summary>
        /// Overridden so that base.CreateChild produces ExecutionContext children rather than plain
        /// Variables.
        /// </summary>
        protected override Variables CreateNew()
        {
            Variables child = new ExecutionContext(this);
            return child;
        }

        /// <summary>
        /// Construct a fresh context and loads variables that are deducible from an application's context.
        /// </summary>
        public ExecutionContext()
            : this(null)
        {
            // Only the public constructor loads defaults; children made through the private
            // constructor start empty and read through to their parent.
            SetDefaultVariables();
        }

        /// <summary>
        /// Children copy the parent's case rule and delimiter so that expansion behaves the same
        /// throughout the chain.
        /// </summary>
        private ExecutionContext(ExecutionContext parent)
            : base((parent == null) ? s_ignoreCase : parent.IgnoreCase)
        {
			VariableDelimiter = (parent == null) ? s_variableDelimiter : parent.VariableDelimiter;
        }

        public new ExecutionContext CreateChild()
        {
            Variables child = base.CreateChild();
            return (ExecutionContext) child;
        }

        public void SetDefaultVariables()
        {
            SetDefaultVariables(this);
        }

        /// <summary>
        /// Many defaults are templates that reference other variables, so values are resolved at
        /// read time rather than here, and the order of these calls does not matter.
        /// </summary>
        public static void SetDefaultVariables(Variables var)
        {
            var.SetString(UserNameName, DefaultUserName);
            var.SetString(CompanyNameName, DefaultCompanyName);
			var.SetString(ApplicationDataDirectoryName, DefaultApplicationDataDirectory);
			var.SetString(ApplicationNameName, DefaultApplicationName);
			var.SetString(VersionNameName, DefaultVersionName);
			var.SetString(CommonApplicationDataFolderName, DefaultCommonApplicationDataFolder);
			var.SetString(LocalApplicationDataFolderName, DefaultLocalApplicationDataFolder);
			var.SetString(ApplicationDataRootFolderName, DefaultApplicationDataRootFolder);
			var.SetString(OsCommonApplicationDataFolderName, DefaultOsCommonApplicationDataFolder);
			var.SetString(OsApplicationDataFolderName, DefaultOsApplicationDataFolder);
			var.SetString(OsLocalApplicationDataFolderName, DefaultOsLocalApplicationDataFolder);
        }

        public string UserName
        {
            get { return GetString("UserName"); }
            set { SetString("UserName", value); }
        }
		public string CompanyName
		{
			get { return GetString("CompanyName"); }
			set { SetString("CompanyName", value); }
		}
		public string ApplicationDataDirectory
		{
			get { return GetString("ApplicationDataDirectory"); }
			set { SetString("ApplicationDataDirectory", value); }
		}

		public string ApplicationName
        {
            get { return GetString("ApplicationName"); }
            set { SetString("ApplicationName", value); }
        }
		public string VersionName
		{
			get { return GetString("VersionName"); }
			set { SetString("VersionName", value); }
		}

		public string CommonApplicationDataFolder
		{
			// The folder getters normalize to directory form; the setters store the raw string as
			// given.
			get { return GetDirectory("CommonApplicationDataFolder"); }
			set { SetString("CommonApplicationDataFolder", value); }
		}
		public string LocalApplicationDataFolder
		{
			get { return GetDirectory("LocalApplicationDataFolder"); }
			set { SetString("LocalApplicationDataFolder", value); }
		}
		public string ApplicationDataRootFolder
		{
			get { return GetDirectory("ApplicationDataRootFolder"); }
			set { SetString("ApplicationDataRootFolder", value); }
		}

		public string OsCommonApplicationDataFolder
		{
			get { return GetDirectory("OsCommonApplicationDataFolder"); }
			set { SetString("OsCommonApplicationDataFolder", value); }
		}
		public string OsApplicationDataFolder
		{
			get { return GetDirectory("OsApplicationDataFolder"); }
			set { SetString("OsApplicationDataFolder", value); }
		}
		public string OsLocalApplicationDataFolder
		{
			get { return GetDirectory("OsLocalApplicationDataFolder"); }
			set { SetString("OsLocalApplicationDataFolder", value); }
		}
		public string Get(string name)
		{
			string val = GetString(name);
			return val;
		}
		public string ExpandString(string val)
		{
			val = Expand(val);
			return val;
		}
		public string GetPath(string name)
		{
			string path = Get(name);
			path = FilePath.NormalizePath(path);
			return path;
		}
		/// <summary>
		/// Creates the directory as a side effect, so calling this on a path meant only for display
		/// will still create it on disk.
		/// </summary>
		public string ExpandPath(string path)
		{
			// Expand string for document store path.
			string res = ExpandString(path);

			// Ensure that the resulting directory exists.
			res = FilePath.NormalizePath(res);
			FilePath.EnsureDirectory(res);
			return res;
		}
		public string GetDirectory(string name)
		{
			string path = Get(name);
			path = FilePath.NormalizeDirectory(path);
			return path;
		}
		public string ExpandDirectory(string path)
		{
			// Expand string for document store path.
			string res = ExpandString(path);

			// Ensure that the resulting directory exists.
			res = FilePath.NormalizeDirectory(res);
			FilePath.EnsureDirectory(res);
			return res;
		}

        public static string DefaultApplicationName
        {
            get
            {
                // Fails with NullReferenceException if no entry or calling assembly is found,
                // before the fallback below is reached.
                var assemblyProductAttribute = GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>();
                if( assemblyProductAttribute!=null )
					return assemblyProductAttribute.Product;

                // Entry point failed
                // Emergency - try to figure something out!
				string appName = null;
                Assembly assembly = Assembly.GetEntryAssembly();
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
				// Fallback order: a Unix-style base directory first, with its leading slash stripped,
				// then process name when there is no entry assembly, then the assembly name. A
				// Windows base path is not used, as its drive colon cannot stand inside a path.
				if (!string.IsNullOrWhiteSpace(baseDir) && baseDir.StartsWith("/"))
					appName = baseDir.Substring(1);		// mono

                if (appName == null)
                {
					if (assembly == null)	// Occurs when running unit tests under ASP.net.
					{
						appName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
					}
					else
					{
						// Use the assemblies application's name.
						appName = assembly.GetName().Name;
					}
				}
				return appName;
            }
        }

		public static string DefaultApplicationDataDirectory
		{
			get
			{
				// Expands to, for example, "Acme\App\1.02" once CompanyName, ApplicationName and
				// VersionName are resolved.
				string appName = "%CompanyName%\\%ApplicationName%\\%VersionName%";
				return appName;
			}
		}
		public static string DefaultCompanyName
        {
            get
            {
				AssemblyCompanyAttribute assemblyProductAttribute = GetEntryAssembly().GetCustomAttribute<AssemblyCompanyAttribute>();
                // Falls back to "Galbemex" when the entry assembly has no company attribute.
                return assemblyProductAttribute != null ? assemblyProductAttribute.Company : "Galbemex";
            }
        }

        private static Assembly GetEntryAssembly()
        {
	        // Under hosts with no entry assembly, such as test runners, this uses the caller of
	        // this method, which is this library itself.
	        var entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            return entryAssembly;
        }

		/// <summary>
		/// Compute the default value for <see cref="VersionName"/>.
		/// </summary>
		public static string DefaultVersionName
		{
			get
			{
				// We can not use ApplicationBase because it is OS specific for forms based application.

                // Attempt usage of entry point assembly first.
                Assembly baseAssembly = GetEntryAssembly();

                Version v = baseAssembly.GetName().Version;
				string VersionName = string.Format("{0}.{1:00}", v.Major, v.Minor);
				return VersionName;
			}
		}
		/// <summary>
        /// Compute the default value for <see cref="CommonApplicationDataFolder"/>.
        /// </summary>
		public static string DefaultCommonApplicationDataFolder
		{
			get
			{
				// Used the generic ApplicationDataRootDirectory
				return "%ApplicationDataRootFolder%";
			}
		}
        /// <summary>
        /// Compute the default value for <see cref="LocalApplicationDataFolder"/>.
        /// </summary>
		public static string DefaultLocalApplicationDataFolder
		{
			get
			{
				// Used the generic ApplicationDataRootDirectory
				return @"%ApplicationDataRootFolder%\Users\%UserName%\";
			}
			// Assignments are ignored; the value is always the template in the getter.
			set
			{
			}
		}
		/// <summary>
		/// Compute the default value for <see cref="ApplicationDataRootFolder"/>.
		/// </summary>
		public static string DefaultApplicationDataRootFolder
		{
			get
			{
				// Chains templates:
				// OsCommonApplicationDataFolder\CompanyName\ApplicationName\VersionName\ once
				// fully expanded.
				string res = $"%OsCommonApplicationDataFolder%\\%ApplicationDataDirectory%\\";

				return res;
			}

		}

		public static string DefaultOsCommonApplicationDataFolder
		{
			get
			{
				string res = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				return res;
			}
		}
		public static string DefaultOsApplicationDataFolder
		{
			get
			{
				string res = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return res;
			}
		}
		public static string DefaultOsLocalApplicationDataFolder
		{
			get
			{
				string res = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				return res;
			}
		}
		public static string DefaultUserName
		{
			get
			{
				string res = Environment.UserName;
				return res;
			}
		}
	}
}
