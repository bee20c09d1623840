using System.Xml.Serialization;

namespace Galbemex.Core.v2.License
{
	/// <summary>
	/// One user type read from the license XML. LicenseManager.GetUserCount matches Name
	/// case-sensitively and returns Count.
	/// </summary>
	public class UserType
	{
		private string m_name;
        /// <summary>
        /// Gets the number of users of this usertype.
        /// </summary>
        /// <value>The count.</value>
        [XmlAttribute(AttributeName = "count")]
		public int Count
		{
			get { return m_count; }
			set { m_count = value; }
		}

		private int m_count;
		/// <summary>
		/// Gets the name of this usertype.
		/// </summary>
		/// <value>The name.</value>
		[XmlAttribute(AttributeName = "name")]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Used when reading from XML. Count is 0 and Name null when their attributes are absent.
		/// </summary>
		public UserType() { }
        
        public UserType(string name, int count)
        {
            m_name = name;
            m_count = count;
        }
    }
}
