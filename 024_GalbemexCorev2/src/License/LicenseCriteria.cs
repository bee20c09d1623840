using System.Xml.Serialization;

namespace Galbemex.Core.v2.License
{
	/// <summary>
	/// Represents a criteria for the license.
	/// </summary>
	public class LicenseCriteria
	{
       
		// The criteria the list represents, for example "IsQues" or "ElleLoepen4"
		private string m_criteria;

        /// <summary>
        /// Gets the criteria the list represents, for example "IsQues" or "ElleLoepen4"
        /// </summary>
        /// <value>The criteria.</value>
        [XmlAttribute(AttributeName = "criteria")]
        public string Criteria
        {
            // Serialized as the "criteria" attribute of each entry in a module's LicenseCriterias
            // array.
            get { return m_criteria; }
            set { m_criteria = value; }
        }

        private LicenseCriteria() { }

        private LicenseCriteria(string criteria)
        {
            // Both constructors are private, so code outside this class cannot create instances
            // with new.
            m_criteria = criteria;
        }
    }
}
