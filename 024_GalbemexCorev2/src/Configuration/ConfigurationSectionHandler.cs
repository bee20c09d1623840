/*
 * Reads the XML of a .NET configuration section into a fresh in-memory provider and writes that
 * provider back out as XML. DeserializeSection checks that the reader reaches an element, then
 * DeserializeElement hands the content to XmlConfiguration.Deserialize and consumes the closing
 * tag. The provider built there is what Data and GetRuntimeObject return. SerializeSection wraps
 * the provider's settings and nodes in an element named after the section and returns the indented
 * text.
 */
using System.Configuration;
using System.IO;
using System.Xml;
using System.Globalization;
using Galbemex.Core.v2.IO;

namespace Galbemex.Core.v2.Configuration
{
    public class ConfigurationSectionHandler : ConfigurationSection
    {
        private ConfigurationProviderInMemory m_node;
        /// <summary>
        /// Each handler takes the next value of the static counter, so the first instance gets 1
        /// and the second gets 2.
        /// </summary>
        public int InstanceNumber = ++num;
        static int num=0;

        public ConfigurationSectionHandler()
        {
        }

        /// <summary>
        /// Null until a section has been deserialized.
        /// </summary>
        public IConfigurationProvider Data
        {
            get	{ return m_node; }
        }

        protected override object GetRuntimeObject()
        {
            return m_node;
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            if (!reader.Read() || reader.NodeType != XmlNodeType.Element)
            {
                ApplicationMonitor.ThrowException(new ConfigurationErrorsException("Configuration reader expected to find an element", reader));
            }
            DeserializeElement(reader, false);
        }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            reader.MoveToContent();
            DeserializeData(reader);
            // XmlConfiguration.Deserialize returns while the reader is still on the section's end
            // element, so ReadEndElement is what moves past it.
            reader.ReadEndElement();
        }

        private void DeserializeData(XmlReader reader)
        {
            // Each deserialization replaces the provider, so data from an earlier read is dropped
            // rather than merged.
            m_node = new ConfigurationProviderInMemory("ConfigurationSectionHandler");
            XmlConfiguration.Deserialize(reader, m_node, '.');
        }

        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            // The invariant culture keeps the text writer's formatting independent of the thread
            // culture.
            StringWriter strWriter = new StringWriter(CultureInfo.InvariantCulture);

            XmlTextWriter writer = new XmlTextWriter(strWriter);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;
            writer.IndentChar = ' ';

            SerializeToXmlElement(writer, name);
            writer.Flush();

            return strWriter.ToString();
        }

        protected override bool SerializeToXmlElement(XmlWriter writer, string elementName)
        {
            if (writer == null) return false;

            writer.WriteStartElement(elementName);
            bool ret = true;
            ret = SerializeElement(writer, false);
            writer.WriteEndElement();
            return ret;
        }

        protected override bool SerializeElement(XmlWriter writer, bool serializeCollectionKey)
        {
            if (writer == null) return false;

            XmlConfiguration.Serialize(writer, m_node);
            return true;
        }
    }
}
