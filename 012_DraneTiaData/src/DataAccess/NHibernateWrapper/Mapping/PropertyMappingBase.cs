using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Describes a mapping based on a class's property.
    /// </summary>
    internal abstract class PropertyMappingBase
    {
        /// <summary>
        /// Generates the mapping element.
        /// </summary>
        /// <param name="classElement">The class element.</param>
        public abstract void GenerateMappingElement(XElement classElement);

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the name of the base property.
        /// </summary>
        /// <value>The name of the base property.</value>
        public string BaseName { get; set; }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <value>The name of the column.</value>
        public string ColumnName
        {
            // The column name is always lower case; a property inside a base property gets the
            // base name as prefix. For example, BaseName "Address" and PropertyName "City" give
            // "address_city".
            get
            {
                string columnName;
                
                // An empty BaseName counts the same as null, so no leading underscore is produced.
                if (!string.IsNullOrEmpty(BaseName))
                {
                    columnName = BaseName.ToLowerInvariant() + "_" +
                        PropertyName.ToLowerInvariant();
                }
                else
                {
                    columnName = PropertyName.ToLowerInvariant();
                }

                return columnName;
            }
        }

        /// <summary>
        /// Gets or sets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type Type { get; set; }

        /// <summary>
        /// Gets or sets the class mapping related to this property.
        /// </summary>
        /// <value>The class mapping.</value>
        public ClassMapping ClassMapping { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is key column.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is key column; otherwise, <c>false</c>.
        /// </value>
        public bool IsKeyColumn { get; set; }

        /// <summary>
        /// Resolves the dependencies using the specified classes.
        /// </summary>
        /// <param name="classes">The classes.</param>
        public virtual void ResolveDependencies(Dictionary<Type, ClassMapping> classes)
        {
        }
    }
}
