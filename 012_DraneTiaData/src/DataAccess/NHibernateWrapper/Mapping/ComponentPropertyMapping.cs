/*
 * Emits a component element for a value object stored in the owning entity's table, with the
 * component's sub-property mappings appended as its children. The builder fills Properties and
 * sets each sub-property's BaseName to the component's property name.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal sealed class ComponentPropertyMapping : PropertyMappingBase
    {
        public ComponentPropertyMapping()
        {
            // Unlike the class-level dictionary, this one compares property names
            // case-sensitively.
            this.Properties = new Dictionary<string, PropertyMappingBase>();
        }

        public Dictionary<string, PropertyMappingBase> Properties { get; private set; }

        public override void GenerateMappingElement(XElement classElement)
        {
            XElement compositeElementElement = new XElement("component",
                                                            new XAttribute("name", this.PropertyName),
                                                            new XAttribute("class", Type.AssemblyQualifiedName)
                );

            foreach (PropertyMappingBase property in Properties.Values)
            {
                property.GenerateMappingElement(compositeElementElement);
            }

            classElement.Add(compositeElementElement);
        }
    }
}
