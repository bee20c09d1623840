using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galbemex.Core.v2.License
{
	/// <summary>
	/// Header attributes of a license. If the header is serialized with CoreLicense, changing a
	/// mapped property or attribute name changes the hashed text and existing keys stop matching.
	/// </summary>
	public class LicenseHeader:ILicenseHeader
	{

		private string m_companyName;

        /// <summary>
        /// Gets the name of the company that owns this license.
        /// </summary>
        /// <value>The name of the company.</value>
        [XmlAttribute(AttributeName = "companyName")]
        public string CompanyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }

		private string m_applicationName;

		/// <summary>
		/// Gets the name of the application that this license applies to. 
		/// If this value is left empty, all applications and modules will be available.
		/// </summary>
		/// <value>The name of the application.</value>
		[XmlAttribute(AttributeName = "applicationName")]
		public string ApplicationName
		{
			get { return m_applicationName; }
			set { m_applicationName = value; }
		}

		private DateTime m_expirationDate;

        /// <summary>
        /// Gets the expiration Date for the Core License
        /// </summary>
        /// <value>The expiration date.</value>
        [XmlAttribute(AttributeName = "expirationDate")]
        public DateTime ExpirationDate
        {
            // LicenseManager.IsLicenseValid counts whole days from the local DateTime.Now to this
            // date.
            get { return m_expirationDate; }
            set { m_expirationDate = value; }
        }

		private Guid m_licenseGuid;

		/// <summary>
		/// Gets the licenseGuid
		/// </summary>
		/// <value>The license GUID.</value>
		[XmlAttribute(AttributeName = "licenseGuid")]
		public Guid LicenseGuid
		{
			get { return m_licenseGuid; }
			set { m_licenseGuid = value; }
		}

		private List<string> m_computers;

		/// <summary>
		/// Motsvarar this.m_computers 
		/// </summary>
		/// <value>The computers.</value>
		[XmlIgnore]
		public List<string> Computers
		{
			// XmlIgnore, so the list is never read from the license file. It stays null unless set
			// in code, and then CheckComputer returns false.
			get { return m_computers; }
			set { m_computers = value; }
		}

		private bool m_checkCentralLicense;

        /// <summary>
        /// Om true kollar licencemanagern alltid den centrala licensen 
        /// vid uppstart av applikationen.  
        /// </summary>
        /// <value>false = Check only local copy of license<br/>
        /// true = Check local license and central license </value>
        [XmlAttribute(AttributeName = "checkCentralLicense")]
        public bool CheckCentralLicense
        {
            // false when the attribute is absent.
            get { return m_checkCentralLicense; }
            set { m_checkCentralLicense = value; }
        }

		/// <summary>
		/// Exact, case-sensitive match. A null list or no match gives false.
		/// </summary>
		public bool CheckComputer(string computerDefinition)
		{
			if (m_computers == null)
			{
				return false;
			}
			foreach (string computer in m_computers)
			{
				if (computer == computerDefinition)
				{
					return true;
				}
			}
			return false;
		}
	}
}
