/*
 * Defines XML-serializable license data and two component records. CoreLicense maps a License root
 * element in a fixed namespace to a key attribute, a header element and two wrapped lists. Each
 * member is created empty up front, so a document that lacks one of those elements still leaves
 * non-null members. Component and ComponentToUser keep their state in private fields that only
 * their private constructors set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galbemex.Core.v2.License
{
    [XmlRoot("License", Namespace = "http://www.galbemex.no", IsNullable = false)]
    public class CoreLicense
    {
        [XmlAttribute(AttributeName = "key")]
        public string ValidationKey;

        [XmlElement(ElementName = "licenseHeader")]
        public LicenseHeader LicenseHeader = new LicenseHeader();

        [XmlArray(ElementName = "UserTypes")]
        public List<UserType> UserTypes = new List<UserType>();

        [XmlArray(ElementName = "LicenseModules")]
        public List<LicenseModule> LicenseModules = new List<LicenseModule>();
    }


    public class Component
    {
        string m_id;
        string m_name;
        List<LicenseModule> m_modules;
        List<int> m_currentTokens;

        /// <summary>
        /// The module and token lists stay null unless a non-null module or a nonzero token is
        /// passed; a list that is created starts with that one entry.
        /// </summary>
        private Component(string id, string name, LicenseModule module, int token)
        {
            m_id = id;
            m_name = name;
            if (module != null)
            {
                if (m_modules == null)
                    m_modules = new List<LicenseModule>();
                m_modules.Add(module);
            }
            if (token != 0)
            {
                if (m_currentTokens == null)
                    m_currentTokens = new List<int>();
                m_currentTokens.Add(token);
            }
        }
    }
    public class ComponentToUser
    {
        private ComponentToUser(int maxCount, int count)
        {
            m_maxCount = maxCount;
            m_count = count;
        }

        int m_maxCount;

        int m_count;
    }
}
