/*
 * Writes a one-to-one element pointing to another entity class. It adds cascade delete-orphan when
 * CascadeDelete is set; otherwise no cascade attribute is written.
 */
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class OneToOnePropertyMapping : PropertyMappingBase
    {
        public OneToOnePropertyMapping()
        {
        }

        public override void GenerateMappingElement(XElement classElement)
        {
            XElement oneToOneElement = new XElement("one-to-one",
                                            new XAttribute("name", PropertyName),
                                            new XAttribute("class", Type.AssemblyQualifiedName));
            if (CascadeDelete)
            {
                oneToOneElement.Add(new XAttribute("cascade", "delete-orphan"));
            }
            classElement.Add(oneToOneElement);
        }

        public bool CascadeDelete { get; set; }
    }
}
