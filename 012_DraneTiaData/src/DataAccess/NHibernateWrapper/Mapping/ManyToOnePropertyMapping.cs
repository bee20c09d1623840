/*
 * Writes a many-to-one element that references another entity through a column. It carries a
 * not-null flag and an optional delete cascade, and turns insert and update off when ReadOnly is
 * set.
 */
using System;
using System.Xml.Linq;
using DraneTia.Data.Entities;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class ManyToOnePropertyMapping : PropertyMappingBase
    {
        public ManyToOnePropertyMapping()
        {
            // These defaults apply when the builder's values are not set: the column accepts nulls
            // and nothing cascades.
            this.Nullable = true;
            this.CascadeOperation = CascadeOperation.None;
        }

        public override void GenerateMappingElement(XElement classElement)
        {
            XElement manyToOneElement = new XElement("many-to-one",
                                            new XAttribute("name", PropertyName),
                                            new XAttribute("class", Type.AssemblyQualifiedName),
                                            new XAttribute("foreign-key", GetForeignKeyName()),
                                            new XElement("column", new XAttribute("name", "`" + ColumnName + "`"), new XAttribute("not-null", !Nullable))
                                            );

            if (this.ReadOnly)
            {
                // A detail-set mapping on the other class sets this flag, so the list's key is
                // what writes this column.
                manyToOneElement.Add(new XAttribute("update", "false"), new XAttribute("insert", "false"));
            }

            switch (this.CascadeOperation)
            {
                case CascadeOperation.None:
                    break;
                case CascadeOperation.Delete:
                    manyToOneElement.Add(new XAttribute("cascade", "delete"));
                    break;
                // Any cascade value other than None or Delete throws when the document is
                // generated.
                default:
                    throw new NotImplementedException("Unknown cascade operation");
            }

            classElement.Add(manyToOneElement);
        }

        public bool ReadOnly { get; set; }
        public CascadeOperation CascadeOperation { get; set; }
        public bool Nullable { get; set; }

        private string GetForeignKeyName()
        {
            // Uses the owning class's table, not the referenced one.
            return "fk_" + PropertyName.ToLowerInvariant() + "__" + this.ClassMapping.TableName;
        }
    }
}
