/*
 * Base for configuration elements that accept extra property and dependency child elements, which
 * the configuration system would otherwise reject. For each such child it reads all of the child's
 * attributes into a dictionary. It then stores them either as a name/value custom property or as a
 * named dependency, and DataAccessConfigurationSection later gathers both under dotted keys.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Base for all configuration elements which support unrecognized elements.
    /// </summary>
    public abstract class DataAccessConfigurationElement : ConfigurationElement
    {
        internal Dictionary<string, string> CustomProperties { get; private set; }
        internal Dictionary<string, ConfigurationDependencyElement> Dependencies { get; private set; }

        protected DataAccessConfigurationElement()
        {
            CustomProperties = new Dictionary<string, string>();
            Dependencies = new Dictionary<string, ConfigurationDependencyElement>();
        }

        /// <summary>
        /// Returning true marks the child as handled; any other unknown name returns false, so the
        /// base class still rejects it.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            if (elementName == "property")
            {
                ReadProperty(reader);
                return true;
            }
            else if (elementName == "dependency")
            {
                ReadDependency(reader);
                return true;
            }

            return false;
        }

        private void ReadProperty(XmlReader reader)
        {
            var attributes = ReadAttributes(reader);
            // A later property with the same name overwrites the earlier one, and a missing name
            // or value attribute makes the indexer throw.
            CustomProperties[attributes["name"]] = attributes["value"];
        }

        private void ReadDependency(XmlReader reader)
        {
            var dependency = new ConfigurationDependencyElement();
            var attributes = ReadAttributes(reader);

            var name = attributes["name"];
            dependency.ImplementingClass = attributes["implementingType"];
            String service;
            // The service attribute is optional and stays null when absent, which Load treats as
            // registering the implementing type as its own service.
            attributes.TryGetValue("service", out service);
            dependency.Service = service;

            Dependencies[name] = dependency;
        }

        private static Dictionary<String, String> ReadAttributes(XmlReader reader)
        {
            var result = new Dictionary<String, String>();

            while (reader.MoveToNextAttribute())
            {
                result.Add(reader.Name, reader.ReadContentAsString());
            }

            return result;
        }
    }
}
