using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Galbemex.Core.v2.License
{
	/// <summary>
	/// One licensed module read from the license XML. Components, child modules and dependant
	/// modules are XmlIgnore, so only name, description, expiration date, maxCount and criteria
	/// come from the file.
	/// </summary>
	public class LicenseModule : LicenseProvider
	{
		// The components the list represents, for example "Administration", "Printing" and so on.
		private List<Component> m_components = new List<Component>();
		private string m_name;
		private string m_description;
		private DateTime m_expirationDate;
		private int m_maxCount;
		// Contains different criterias which this license module applies to.
		private List<LicenseCriteria> m_criterias = new List<LicenseCriteria>();
		//List med moduler som används av denna modul.
		private List<LicenseModule> m_childModules = new List<LicenseModule>();
		// En modul innehåller en lista med andra beroende moduler.
		private List<LicenseModule> m_dependantModules = new List<LicenseModule>();

		/// <summary>
		/// Gets the name of the component where this module is usable.
		/// </summary>
		/// <value>The name.</value>
		[XmlAttribute(AttributeName = "name")]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Gets the description of this module. 
		/// </summary>
		/// <value>The description.</value>
		[XmlAttribute(AttributeName = "description")]
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}

		/// <summary>
		/// Gets the expiration date for this module.
		/// </summary>
		/// <value>The expiration date.</value>
		[XmlAttribute(AttributeName = "expirationDate")]
		public DateTime ExpirationDate
		{
			get { return m_expirationDate; }
			set { m_expirationDate = value; }
		}

		[XmlAttribute(AttributeName = "maxCount")]
		public int MaxCount
		{
			// 0 when the attribute is absent.
			get { return m_maxCount; }
			set { m_maxCount = value; }
		}

		/// <summary>
		/// Returns the client "users" that must be checked when aquiring a license key.
		/// </summary>
		/// <value>The client count types.</value>
		[XmlIgnore]
		public List<Component> Components
		{
			get { return m_components; }
			set { m_components = value; }
		}

		/// <summary>
		/// Gets or sets the criterias.
		/// </summary>
		/// <value>The criterias.</value>
		[XmlArray(ElementName = "LicenseCriterias")]
		public List<LicenseCriteria> Criterias
		{
			// Serialized under a LicenseCriterias element, one LicenseCriteria per entry.
			get { return m_criterias; }
			set { m_criterias = value; }
		}

		[XmlIgnore]
		public List<LicenseModule> DependantModules
		{
			get { return m_dependantModules; }
			set { m_dependantModules = value; }
		}

		[XmlIgnore]
		public List<LicenseModule> ChildModules
		{
			get { return m_childModules; }
			set { m_childModules = value; }
		}

		public LicenseModule()
		{
		}

		public LicenseModule(string name, string description, DateTime expirationDate, int maxCount)
		{
			Name = name;
			Description = description;
			ExpirationDate = expirationDate;
			MaxCount = maxCount;
		}

		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// Null context or type throws before any other check.
			if (context == null) throw new ArgumentNullException("context");
			if (type == null) throw new ArgumentNullException("type");

			// At runtime no license is granted: it throws LicenseException when allowExceptions is
			// true, otherwise returns null. Design-time use returns null without throwing.
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				var softwareKey = Registry.CurrentUser.OpenSubKey(@"Software\Galbemex");

				if (allowExceptions)
				{
					throw new LicenseException(type, instance, "Your license is invalid");
				}
				return null;
			}

			return null;
		}
	}
}
