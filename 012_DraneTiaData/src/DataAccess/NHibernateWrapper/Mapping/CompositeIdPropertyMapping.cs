/*
 * Writes a composite-id element for a primary key made of several properties. Instead of calling
 * each sub-mapping's own GenerateMappingElement, it builds the key elements itself. Plain property
 * mappings become key-property elements with an optional length and a type taken from the
 * builder's dialect. Many-to-one mappings become key-many-to-one elements with a generated foreign
 * key name. Sub-mappings of any other kind produce no element.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal sealed class CompositeIdPropertyMapping : PropertyMappingBase
    {
        /// <summary>
        /// Kept for its Dialect, which turns CLR property types into NHibernate type names.
        /// </summary>
        private MappingBuilder _mappingBuilder;

        public CompositeIdPropertyMapping(MappingBuilder mappingBuilder)
        {
            if (mappingBuilder == null)
            {
                throw new ArgumentNullException("mappingBuilder");
            }

            _mappingBuilder = mappingBuilder;

            this.Properties = new Dictionary<string, PropertyMappingBase>();
        }

        public Dictionary<string, PropertyMappingBase> Properties { get; private set; }

        public override void GenerateMappingElement(XElement classElement)
        {
            XElement compositeIdElement = new XElement("composite-id",
                                            new XAttribute("name", PropertyName),
                                            new XAttribute("class", Type.AssemblyQualifiedName)
                                            );

            classElement.Add(compositeIdElement);

            foreach (PropertyMappingBase property in Properties.Values)
            {
                string quotedColumnName = "`" + property.ColumnName + "`";

                #region Key property
                PropertyMapping propertyMapping = property as PropertyMapping;
                if (propertyMapping!=null)
                {
                    XElement keyPropertyElement = new XElement("key-property",
                                                    new XAttribute("name", property.PropertyName),
                                                    new XAttribute("column", quotedColumnName)
                                                    );

                    // An explicit length wins; otherwise the type's default from TypeHelper is
                    // used. The attribute is written only for a positive value, so a length of 0
                    // or no length leaves it out.
                    int? propertyLength = propertyMapping.Length;
                    if (!propertyLength.HasValue)
                    {
                        propertyLength = TypeHelper.GetLength(propertyMapping.Type);
                    }

                    if (propertyLength.HasValue && propertyLength.Value > 0)
                    {
                        keyPropertyElement.Add(new XAttribute("length", propertyLength.Value));
                    }

                    // When the dialect returns null, the type attribute is left out.
                    string columnType = _mappingBuilder.Dialect.GetColumnType(propertyMapping.Type);
                    if (columnType != null)
                    {
                        keyPropertyElement.Add(new XAttribute("type", columnType));
                    }

                    compositeIdElement.Add(keyPropertyElement);
                }
                #endregion

                #region Key many to one
                ManyToOnePropertyMapping manyToOnePropertyMapping = property as ManyToOnePropertyMapping;
                if (manyToOnePropertyMapping != null)
                {
                    // Nullable, cascade and read-only settings of the many-to-one mapping are not
                    // used here. The foreign key name uses the owning class's table, so property
                    // Customer on table "app_order" yields "fk_customer__app_order".
                    XElement keyManyToOneElement = new XElement("key-many-to-one", 
                                                        new XAttribute("name", manyToOnePropertyMapping.PropertyName), 
                                                        new XAttribute("class", manyToOnePropertyMapping.Type.AssemblyQualifiedName), 
                                                        new XAttribute("column", quotedColumnName),
                                                        new XAttribute("foreign-key", "fk_" + manyToOnePropertyMapping.PropertyName.ToLowerInvariant() + "__" + manyToOnePropertyMapping.ClassMapping.TableName)
                                                        );

                    compositeIdElement.Add(keyManyToOneElement);
                }
                #endregion
            }
        }
    }
}
