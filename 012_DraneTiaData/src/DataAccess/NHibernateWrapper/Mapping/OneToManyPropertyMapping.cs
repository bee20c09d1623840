/*
 * Maps a collection of items that reference the owner as a set with inverse="true" and no cascade.
 * NHibernate therefore neither writes the key column nor saves or deletes the items through this
 * collection.
 */
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class OneToManyPropertyMapping : PropertyMappingBase
    {
        public OneToManyPropertyMapping(string key)
        {
            if (key == null)
            {
                throw new System.ArgumentNullException("key");
            }

            // The key is lowercased and written as the column name without backtick quoting,
            // unlike the columns of the other mappings.
            this.KeyColumn = key.ToLowerInvariant();
        }

        public string KeyColumn { get; set; }

        public System.Type ItemType
        {
            get { return TypeHelper.GetListItemType(Type); }
        }

        public override void GenerateMappingElement(XElement classElement)
        {
            classElement.Add(new XElement("set",
                                 new XAttribute("name", PropertyName),
                                 new XAttribute("cascade", "none"),
                                 new XAttribute("inverse", "true"),
                                 new XElement("key", 
                                   new XAttribute("column", KeyColumn)
                                 ),
                                 new XElement("one-to-many", new XAttribute("class", ItemType.AssemblyQualifiedName))
                            ));
        }
    }
}
