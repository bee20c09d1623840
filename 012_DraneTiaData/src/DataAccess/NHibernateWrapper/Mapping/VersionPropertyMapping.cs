using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Describes the mapping of the version of an entity.
    /// </summary>
    internal class VersionPropertyMapping : PropertyMappingBase
    {
        /// <summary>
        /// Writes NHibernate's version element for the entity; the column name is lower case and
        /// wrapped in backticks, as for ordinary properties.
        /// </summary>
        public override void GenerateMappingElement(XElement classElement)
        {
            string escapedColumnName = "`" + ColumnName + "`";

            classElement.Add(new XElement("version", 
                new XAttribute("name", PropertyName),
                new XAttribute("column", escapedColumnName)));
        }
    }
}
