/*
 * Maps an ordered collection of detail items as a list whose rows carry an index column and a key
 * column pointing back at the owner, with deletes cascading to the items. The key column is known
 * only after ResolveDependencies has run. It is either the column of a named many-to-one on the
 * item class, which is then made read-only, or a name derived from the owner's table.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class DetailSetPropertyMapping : PropertyMappingBase
    {
        public DetailSetPropertyMapping()
        {
        }

        public string IndexColumn
        {
            // For owner table "app_invoice" this gives "app_invoice_order".
            get { return this.ClassMapping.TableName.ToLowerInvariant() + "_order"; }
        }

        public string KeyPropertyName { get; set; }

        public string KeyColumn { get; private set; }

        public System.Type ItemType
        {
            get { return TypeHelper.GetListItemType(Type); }
        }

        /// <summary>
        /// KeyColumn is null until ResolveDependencies has run, so that call must come first.
        /// </summary>
        public override void GenerateMappingElement(XElement classElement)
        {
            classElement.Add(new XElement("list",
                                 new XAttribute("name", PropertyName),
                                 new XAttribute("cascade", "delete"),
                                 new XElement("key",
                                   new XAttribute("column", "`" + KeyColumn + "`"),
                                   new XAttribute("foreign-key", GetForeignKeyName())
                                 ),
                                 new XElement("index", new XAttribute("column", "`" + IndexColumn + "`")),
                                 new XElement("one-to-many", new XAttribute("class", ItemType.AssemblyQualifiedName))
                            ));
        }

        public override void ResolveDependencies(Dictionary<System.Type, ClassMapping> classes)
        {
            base.ResolveDependencies(classes);

            // The item class must be registered and its named property must be a many-to-one;
            // otherwise the lookup or the cast throws. Marking that property read-only stops it
            // from inserting or updating the column that the list's key already writes.
            if (KeyPropertyName != null)
            {
                // get manytoone property and set in read-only
                ManyToOnePropertyMapping manyToOnePropertyMapping = (ManyToOnePropertyMapping) classes[ItemType].Properties[KeyPropertyName];
                manyToOnePropertyMapping.ReadOnly = true;

                KeyColumn = manyToOnePropertyMapping.ColumnName;
            }
            else
            {
                // Without a key property the column is the owner's table name plus "_id", for
                // example "app_invoice_id".
                KeyColumn = this.ClassMapping.TableName.ToLowerInvariant() + "_id";
            }
        }

        private string GetForeignKeyName()
        {
            return "fk_" + PropertyName.ToLowerInvariant() + "__" + this.ClassMapping.TableName;
        }
    }
}
