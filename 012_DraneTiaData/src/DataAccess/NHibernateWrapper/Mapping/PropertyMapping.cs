using System;
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Describes a mapping based on a class's property.
    /// </summary>
    internal class PropertyMapping : PropertyMappingBase
    {
        /// <summary>
        /// Holds the dialect used for column types, SQL types and index naming; the constructor
        /// makes it non-null.
        /// </summary>
        private MappingBuilder _mappingBuilder;

        /// <summary>
        /// Intializes a new instance of the <see cref="PropertyMapping"/> class.
        /// </summary>
        /// <param name="mappingBuilder">The mapping builder.</param>
        public PropertyMapping(MappingBuilder mappingBuilder)
        {
            if (mappingBuilder == null)
                throw new ArgumentNullException("mappingBuilder");

            _mappingBuilder = mappingBuilder;
            // Properties allow nulls unless a caller sets this to false, so the mapping emits
            // not-null="false" by default.
            Nullable = true;
        }

        /// <summary>
        /// Gets or sets the maximun length of this property (in characters).
        /// <remarks>
        /// If a length is not set, the default is the length associated with 
        /// the property's type: see <see cref="TypeHelper"/>.
        /// </remarks>
        /// </summary>
        /// <value>The length of the property (in characters).</value>
        public int? Length { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property has to be indexed.
        /// </summary>
        /// <value><c>true</c> if property has to be indexed; otherwise, <c>false</c>.</value>
        public bool Index { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property allows null values.
        /// </summary>
        /// <value><c>true</c> if property allows null values; otherwise, <c>false</c>.</value>
        public bool Nullable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is lazy loaded. 
        /// Lazy loading causes an instance to be loaded from the database when it is accessed.
        /// </summary>
        /// <value><c>true</c> if instance is lazy loaded; otherwise, <c>false</c>.</value>
        public bool LazyLoad { get; set; }

        /// <summary>
        /// Adds a property element with a nested column element to the class element; the column
        /// name is wrapped in backticks so NHibernate quotes it for the dialect.
        /// </summary>
        public override void GenerateMappingElement(XElement classElement)
        {
            // column element
            string escapedColumnName = "`" + ColumnName + "`";
            XElement column = new XElement("column", 
                new XAttribute("name", escapedColumnName));

            // property attributes
            string columnType = _mappingBuilder.Dialect.GetColumnType(Type);
            // A null SQL type means no sql-type attribute, leaving the choice to NHibernate's
            // type.
            string sqlType = _mappingBuilder.Dialect.GetSqlType(Type);
            int? length = Length;

            // An explicit Length wins; only when it is unset does the type's default length apply.
            if (!length.HasValue)
                length = TypeHelper.GetLength(Type);

            // Zero or negative lengths are treated as "no length" and no attribute is written.
            if (length.HasValue && (length.Value > 0))
                column.Add(new XAttribute("length", length.Value));
            if (sqlType != null)
                column.Add(new XAttribute("sql-type", sqlType));
            if (Index)
                column.Add(new XAttribute("index", GetIndexName()));

            // element
            classElement.Add(new XElement("property", 
                new XAttribute("name", PropertyName),
                new XAttribute("type", columnType),
                new XAttribute("not-null", !Nullable),
                new XAttribute("lazy", LazyLoad),
                column));
        }

        /// <summary>
        /// Index names are per column unless the dialect needs them unique across the database, in
        /// which case the table name is included. For example, table "invoice" and column "date"
        /// give "ix_invoice_date" instead of "ix_date".
        /// </summary>
        private string GetIndexName()
        {
            if (_mappingBuilder.Dialect.UniqueIndexNames)
            {
                return "ix_" + ClassMapping.TableName + "_" + ColumnName;
            }
            else
            {
                return "ix_" + ColumnName;
            }
        }
    }
}
