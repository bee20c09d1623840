/*
 * Writes the id element for a single-column primary key. A guid generator is added unless the key
 * is set by the application, in which case no generator element is written.
 */
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class IdPropertyMapping : PropertyMappingBase
    {
        private readonly bool _manuallySet;

        /// <summary>
        /// Leaves the key generated, since manuallySet stays false.
        /// </summary>
        public IdPropertyMapping()
        {
            
        }

        public IdPropertyMapping(bool manuallySet)
        {
            _manuallySet = manuallySet;
        }

        public override void GenerateMappingElement(XElement classElement)
        {
            string quotedColumnName = "`" + ColumnName + "`";

            if (_manuallySet)
            {
                // Without a generator element, NHibernate treats the identifier as assigned by the
                // application.
                classElement.Add(new XElement("id",
                                     new XAttribute("name", PropertyName),
                                     new XElement("column", new XAttribute("name", quotedColumnName))
                ));
            }
            else
            {
                classElement.Add(new XElement("id",
                     new XAttribute("name", PropertyName),
                     new XElement("column", new XAttribute("name", quotedColumnName)),
                     new XElement("generator", new XAttribute("class", "guid"))
                 ));
            }
        }
    }
}
