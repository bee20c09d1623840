using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Galbemex.Core.v2.Collections;

namespace Galbemex.Core.v2.Text.Properties
{
    /// <summary>
    /// A named string value with extra attributes whose names ignore case; it is read and written
    /// as XML through PropertyXmlSerializer.
    /// </summary>
    public class Property : IXmlSerializable
    {
        /// <summary>
        ///  The key is immutable and is passed only once
        /// </summary>
        string m_name = null;
        /// <summary>
        ///  This is variable - can be set when needed
        /// </summary>
        string m_value;
        /// <summary>
        /// Allows for extanding the availability of the elements - e.g. user specific, component specific etc.
        /// </summary>
        Dictionary<string, string> m_attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        #region public properties

        /// <summary>
        /// Assignment only once
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                // A name can be set once. Any later assignment while a name is held goes to
                // ApplicationMonitor.ThrowExceptionFormat. Assigning null to an unnamed property
                // leaves it unnamed, so a later assignment still succeeds.
                if (m_name != null)
                {
                    ApplicationMonitor.ThrowExceptionFormat("Property with name {0} cannot be assigned a new name {1}", m_name, (((value == null) ? "(null" : value)));
                }
                m_name = value;

            }
        }
        /// <summary>
        /// Simple value can be replaced more than once
        /// </summary>
        public virtual string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public Dictionary<string, string> Attributes
        {
            get { return m_attributes; }
        }

        #endregion public properties

        #region constructors
        public Property()
        {
        }

        public Property(string name) : this()
        {
            m_name = name;
        }
        #endregion constructors

        #region public methods
        /// <summary>
        /// Lookup ignores case because the attribute dictionary uses OrdinalIgnoreCase.
        /// </summary>
        public string GetAttribute(string name, string defaultVal)
        {
            string ret;
            if (Attributes.TryGetValue(name, out ret))
                return ret;
            return defaultVal;
        }
        #endregion public methods

        #region public methods
        /// <summary>
        ///  Specifies the wether the value of the Property is XML or not.
        /// </summary>
        public bool ValueIsXml
        {
            // The comparison ignores case, so "XML" and "Xml" also count. A missing attribute
            // yields "" and reads as false.
            get { return string.Compare(GetAttribute("type", ""), "xml", true)==0; }
            set { if (value) Attributes["type"] = "xml"; else if (ValueIsXml) Attributes.Remove("type"); }
        }
        #endregion public methods



        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null; // the schema is undefined at this time
        }

        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            PropertyXmlSerializer.ReadXml( reader, this );
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            PropertyXmlSerializer.WriteXml(writer, this);
        }

        public void Merge(Property prop)
        {
            // Both properties are expected to share a name, ignoring case; only debug builds check
            // this.
            Debug.Assert(String.Compare(this.Name, prop.Name, true)==0);
            // A null or empty incoming value keeps the current one, so a merge never blanks a
            // value.
            if (!String.IsNullOrEmpty(prop.Value))
                this.Value = prop.Value;
            // Incoming attributes overwrite or add same-named entries; attributes not present in
            // prop are kept.
            foreach (KeyValuePair<string, string> de in prop.Attributes)
            {
                Attributes[de.Key] = de.Value;
            }
        }
        #endregion
    };
}
