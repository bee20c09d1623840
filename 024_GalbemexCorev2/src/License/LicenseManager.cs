/*
 * Holds the process-wide license state. A single instance, obtained through GetLicenseManager,
 * loads a CoreLicense through a reader chosen by application type and then answers module,
 * user-count and expiry queries from it. LicenseSource must be set before Initialize, because the
 * reader takes the path from this manager. Until Initialize succeeds, the license-backed
 * properties return null, HasModule returns false and IsLicenseValid returns int.MinValue.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Galbemex.Core.v2.Diagnostics.Log;
using Galbemex.Core.v2.Text;

namespace Galbemex.Core.v2.License
{
	public class LicenseManager : ILicenseManager
	{
		/// <summary>
		/// Selects which reader LicenseManagerFactory creates. This class always passes
		/// GalbemexCore, because the field holding the type is never reassigned here.
		/// </summary>
		public enum ApplicationType
		{
			GalbemexCore,
			VAF,
			Business,
			GalbemexRubicon,
		}

		private static LicenseManager m_instance;

		List<LicenseToken> m_licenseTokens = new List<LicenseToken>();
		/// <summary>
		/// Empty fallback list that HasModule iterates when no license is loaded.
		/// </summary>
		List<LicenseModule> m_licenseModules = new List<LicenseModule>();
		private CoreLicense m_coreLicense;
		private ILicenseReader m_licenseReader;
		LicenseManagerFactory m_licenseFactory = new LicenseManagerFactory();
		ApplicationType m_applicationType = ApplicationType.GalbemexCore;
		private string m_licenseSource;

		public string LicenseSource
		{
			get
			{
				return m_licenseSource;
			}
			set
			{
				m_licenseSource = value;
			}
		}
	
		public ILicenseHeader LicenseHeader
		{
			get
			{
				if (m_coreLicense != null)
				{
					return m_coreLicense.LicenseHeader;
				}
				return null;
			}
		}

		public List<UserType> UserTypes
		{
			get
			{
				if (m_coreLicense != null)
				{
					return m_coreLicense.UserTypes;
				}
				return null;

			}
		}

		public List<LicenseModule> LicenseModules
		{
			get
			{
				if (m_coreLicense != null)
				{
					return m_coreLicense.LicenseModules;
				}
				return null;
			}
		}

		/// <summary>
		/// The instance is created on the first call, and the same one is returned afterwards.
		/// </summary>
		public static ILicenseManager GetLicenseManager()
		{
			if (m_instance == null)
			{
				m_instance = new LicenseManager();
			}
			return m_instance;
		}
		
		private LicenseManager()
		{
		}

		public void Initialize()
		{
			// Calling Initialize again replaces the loaded license, and a failed read sets it to
			// null.
			m_licenseReader = m_licenseFactory.CreateLicenseReader(m_applicationType);
			m_coreLicense = m_licenseReader.PopulateLicense(this);
		}

		/// <summary>
		/// Module names match case-insensitively.
		/// </summary>
		public bool HasModule(string moduleName, string moduleCriteria)
		{
			if (moduleName == null)
				throw new ArgumentNullException("moduleName");

			foreach (LicenseModule module in LicenseModules ?? m_licenseModules)
			{
				if (string.Compare(module.Name, moduleName, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		public void ReleaseComponent(string componentId, LicenseToken licenseToken)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public ILicenseHeader GetLicenseHeader()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool HasComponent(string componentID)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void AquireComponent(string componentId, LicenseToken licenseToken)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public LicenseToken AquireLicenseToken(string user, string applicationName)
		{
			var token = new LicenseToken(user, applicationName);

			return token;
		}

		public int GetUserCount(string userTypeName)
		{
			int nReturn = 0;
			// Needs a loaded license. Names match ordinally with case, and an unknown user type
			// yields 0.
			foreach (UserType usertype in m_coreLicense.UserTypes)
			{
				if (string.Compare(usertype.Name, userTypeName) == 0)
				{
					nReturn = usertype.Count;
					break;
				}
			}

			return nReturn;
		}

		/// <summary>
		///		Retrieves the number of days the license is valid.
		///		If the return value from this method is bigger than 0 the license is valid.
		///</summary>
		/// <param name="licenseToken">The token that will be used to check the license against</param>
		/// <returns>
		///		If the number returned is larger than 0 the license is valid, any negative number and it is invalid.
		///		If the returned number is int.MinValue the license is missing.
		///</returns>
		public int IsLicenseValid(LicenseToken licenseToken)
		{
			if (m_coreLicense == null)
			{
				Debug.Print("Invalid license." + licenseToken.ApplicationName);
				return int.MinValue;
			}

			// Application names must match exactly, case included.
			if (m_coreLicense.LicenseHeader.ApplicationName != licenseToken.ApplicationName)
			{
				Debug.Print("Trying to check for valid license with the wrong application name." + licenseToken.ApplicationName);
				return -1;
			}

			System.DateTime now = DateTime.Now;

			TimeSpan testEndTime =
				m_coreLicense.LicenseHeader.ExpirationDate -
					now;

			// TimeSpan.Days truncates toward zero. An expiry 10 days and 6 hours ahead returns 10,
			// while one 12 hours ahead gives 0 and falls through to -1, just like an expired
			// license.
			if (testEndTime.Days > 0)
			{
				return testEndTime.Days;
			}

			return -1;
		}
	}
}
