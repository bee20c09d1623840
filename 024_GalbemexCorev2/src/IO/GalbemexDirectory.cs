using System;
using System.IO;

namespace Galbemex.Core.v2.IO
{
	/// <summary>
	/// Builds standard data directory paths per user, computer, application and version.
	/// </summary>
	public class GalbemexDirectory
	{
		GalbemexDirectoryTypes m_directoryTypes;
		string m_userName;
		string m_appName;
		string m_computerName;
		string m_version;

		public GalbemexDirectoryTypes DirectoryTypes
		{
			get { return m_directoryTypes; }
			set { m_directoryTypes = value; }
		}
	

		public GalbemexDirectory(
			GalbemexDirectoryTypes type,
			String user, 
			String app, 
			String version, 
			String computer)
		{
			m_directoryTypes	= type;
			m_userName			= user;
			m_appName			= app;
			m_computerName		= computer;
			m_version			= version;
		}

		public string GetDirectory()
		{
			string res = GetDirectory(m_directoryTypes);
			return res;
		}

		public string GetDirectory(GalbemexDirectoryTypes dirType)
		{
			string res = GetDirectory(dirType, m_userName, m_appName, m_version, m_computerName);
			return res;
		}

		public static string DefaultUserName
		{
			get { return Environment.UserName; }
		}
		public static string DefaultComputerName
		{
			get { return Environment.MachineName; }
		}
		public static string DefaultApplicationName
		{
			get { return FilePath.ApplicationName;}
		}
		public static string DefaultVersionString
		{
			get { return FilePath.Version;}
		}
		/// <summary>
		/// Builds &lt;data root&gt;\Galbemex[\app][\version]. Empty user, app or version fall back
		/// to the defaults; the user name is resolved but never enters the path.
		/// </summary>
		public static string GetDirectory(
			GalbemexDirectoryTypes type, 
			String user, 
			String app, 
			String version, 
			String computer)
		{
			const string company = "Galbemex";
			if (String.IsNullOrEmpty(user)) 
				user = DefaultUserName;
			string path;
			// Prefix is public or user
			// A global (per galbemex) place with a per user or public subfolder
			if ((type & GalbemexDirectoryTypes.NotPerComputer) == 0)
			{
				if (!String.IsNullOrEmpty(computer) && computer != DefaultComputerName)
					throw new ApplicationException(
						string.Format("Illegal to have per computer setting and not for local computer. Computer name specified is {0}, local name is {1}", computer, Environment.MachineName));
				// PerUser picks the local per-user folder here and the roaming ApplicationData
				// folder in the other branch.
				if ((type & GalbemexDirectoryTypes.PerUser) != 0)
					// per local user
					path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				else // for all users, local computer
					path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			else 
			{// insert structure per user
				if ((type & GalbemexDirectoryTypes.PerUser) != 0)
					path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				else // or per all users = doesn't make any sense
					throw new ApplicationException("Data not per user and not per computer is not supported"); 
			}
			path = Path.Combine(path, company);
			// check application name
			string appDir;
			if ((type & GalbemexDirectoryTypes.PerApplication) != 0)
			{
				if (String.IsNullOrEmpty(app))
					app = DefaultApplicationName;
				appDir = Path.Combine(path, app);
			}
			else
			{
				appDir = path;
			}
			// Version nests under the app folder when both are set, otherwise directly under the
			// company folder.
			if ((type & GalbemexDirectoryTypes.PerVersion) != 0)
			{
				if (String.IsNullOrEmpty(version)) 
				{
					version = DefaultVersionString;
				}
				appDir = Path.Combine(appDir, version);
			}
			return appDir;
		}
	}
}
