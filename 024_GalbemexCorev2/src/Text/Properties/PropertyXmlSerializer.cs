using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Galbemex.Core.v2.Collections;
using System.IO;

namespace Galbemex.Core.v2.Text.Properties
{
    public static class PropertyXmlSerializer
    {
        /// <summary>
        /// Reads every "p" element below the current element and returns how many were added.
        /// Adding goes through coll.Add, which in a property set merges same-named entries.
        /// </summary>
        public static int ReadXml(XmlReader reader, ICollection<Property> coll)
        {
            int count = 0;
            // Reading a property leaves the reader on what follows it, which may already be the next "p".
            for (bool isMoreChildren = reader.ReadToDescendant("p"); isMoreChildren;
                 isMoreChildren = (reader.NodeType == XmlNodeType.Element && reader.Name == "p") || reader.ReadToNextSibling("p"))
            {
                Property prop;
                if (ReadXml(reader, out prop))
                {
                    coll.Add(prop);
                    count++;
                }
            }
            return count;
        }

        public static void WriteXml(XmlWriter writer, IEnumerable<Property> ps )
        {
            foreach (Property p in ps) 
            {
                writer.WriteStartElement("p");

                PropertyXmlSerializer.WriteXml(writer, p);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the a property set to XML
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="psc"></param>
        public static void WriteXml(XmlWriter writer, PropertySetCollection psc)
        {
            // Entries with a null set are skipped; each set becomes a "node" element with a "name"
            // attribute holding its path and one "p" per property.
            foreach (NamedEntry<PropertySet> p in psc.AllEntries)
            {
                if (p.Value == null)
                {
                    continue;
                }
                writer.WriteStartElement("node");
                writer.WriteAttributeString("name", p.Name);
                WriteXml(writer, p.Value);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Has to create one to work propery with custom object implemeentations
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool ReadXml(XmlReader reader, out Property p)
        {
            // Attribute names compare ignoring case: "name" and "value" fill the fields, all
            // others go to Attributes. Non-empty body text replaces a value given as an attribute.
            Property ret = new Property();
            p = null;
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    string name = reader.Name;
                    string val = reader.Value;

                    if (String.Compare(name, "name", true) == 0)
                        ret.Name = val;
                    else if (String.Compare(name, "value", true) == 0)
                        ret.Value = val;
                    else
                        ret.Attributes[name] = val;
                } while (reader.MoveToNextAttribute());
            }

            string s;
            // Back from the attributes to the element; both reads below consume it whole, an empty
            // element included. With type="xml" the child markup is kept as text; otherwise only
            // text content is read.
            reader.MoveToElement();
            if (ret.ValueIsXml)
                s = reader.ReadInnerXml();
            else
                s = reader.ReadElementString();
            if (!String.IsNullOrEmpty(s))
                ret.Value = s;
            p = ret;
            return p != null;
        }

        /// <summary>
        /// Has to create one to work propery with custom object implemeentations
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool ReadXml(XmlReader reader, Property p)
        {
            // Same parsing as above, but the result is merged into the existing p, so an empty
            // body leaves p's value in place.
            Property ret = new Property();

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    string name = reader.Name;
                    string val = reader.Value;

                    if (String.Compare(name, "name", true) == 0)
                        ret.Name = val;
                    else if (String.Compare(name, "value", true) == 0)
                        ret.Value = val;
                    else
                        ret.Attributes[name] = val;
                } while (reader.MoveToNextAttribute());
            }


            string s;
            reader.MoveToElement();
            if (ret.ValueIsXml)
                s = reader.ReadInnerXml();
            else
                s = reader.ReadElementString();
            if (!String.IsNullOrEmpty(s))
                ret.Value = s;

            p.Merge(ret);

            return p != null;
        }
        /// <summary>
        /// Writes onto the element the caller has opened. The "type" attribute travels with the
        /// other attributes, so the XML flag survives a round trip.
        /// </summary>
        public static void WriteXml(XmlWriter writer, Property prop)
        {
            writer.WriteAttributeString("name", prop.Name);
            foreach (KeyValuePair<string, string> att in prop.Attributes)
            {
                writer.WriteAttributeString(att.Key, att.Value);
            }
            // XML values are written raw and unescaped, so they must already be well-formed; other
            // values are escaped.
            if (prop.ValueIsXml)
                writer.WriteRaw(prop.Value);
            else
                writer.WriteString(prop.Value);

        }

        #region helpers
        public static void WriteXmlNode(XmlWriter writer, string nodeName, IEnumerable<Property> ps)
        {
            writer.WriteStartElement(nodeName);
            PropertyXmlSerializer.WriteXml(writer, ps);
            writer.WriteEndElement();
        }

        public static void ReadXmlNode(XmlReader reader, out string nodeName, ICollection<Property> coll)
        {
            nodeName = reader.Name;
            ReadXml(reader, coll);
        }

        public static string ToXmlString(IEnumerable<Property> p)
        {
            return PropertyXmlSerializer.ToXmlString("PropertySet", p);
        }
        public static string ToXmlString(string nodeName, IEnumerable<Property> p)
        {
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = new XmlTextWriter(new StringWriter(builder));

            PropertyXmlSerializer.WriteXmlNode(writer, nodeName, p);
            return builder.ToString();
        }


        public static PropertySet FromXmlString(string s)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(s));
            // With no resolver, external DTDs and entities are not fetched.
            reader.XmlResolver = null;
            PropertySet ret = new PropertySet();
            PropertyXmlSerializer.ReadXml(reader, ret);
            return ret;
        }


        /// <summary>
        /// Writes a collection of properties using an Xml Writer, useful for serializers
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="psc"></param>
        public static string ToXmlString(string nodeName, PropertySetCollection psc)
        {
            // Create a StringBuilder
            StringBuilder sb = new StringBuilder();

            // Create an XmlTextWriter using the StringWriter
            XmlTextWriter w = new XmlTextWriter(new StringWriter(sb));

            // Structure it properly
            w.Formatting = Formatting.Indented;
            // Each nesting level is indented by three spaces.
            w.Indentation = 3;
            w.IndentChar = ' ';

            // Prepare root element
            w.WriteStartElement( nodeName );

            // Write collection
            PropertyXmlSerializer.WriteXml(w, psc);

            // Close off the entire document
            w.WriteEndElement();

            return sb.ToString();

        }
        #endregion
    }
}
