using System;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Dialect for MS SQL Server 2012
    /// </summary>
    public class Sql2012MappingDialect : MappingDialectBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Sql2012MappingDialect"/> class.
        /// </summary>
        public Sql2012MappingDialect()
        {
        }

        /// <summary>
        /// Gets the SQL type of the given property.
        /// </summary>
        /// <param name="propertyType">Type of the property.</param>
        /// <returns>The SQL type.</returns>
        public override string GetSqlType(Type propertyType)
        {
            // The text check runs first, so a type that TypeHelper calls Text maps to
            // NVARCHAR(MAX) before any other rule is tried.
            if (TypeHelper.GetDbType(propertyType) == ValueTypes.DBType.Text)
                return "NVARCHAR(MAX)";
            else if (propertyType == typeof(byte[]))
                return "VARBINARY(MAX)";
            else if (propertyType == typeof(DateTime))
                return "datetime2(7)";
            else if (propertyType == typeof(DateTime?))
                return "datetime2(7)";

            // All other types fall back to the base dialect's mapping.
            return base.GetSqlType(propertyType);
        }

        /// <summary>
        /// Returns the name of the type that will be included in the mapping.
        /// </summary>
        /// <param name="propertyType">Type of the property.</param>
        /// <returns>The name of the nhibernate type.</returns>
        public override string GetColumnType(Type propertyType)
        {
            // DateTime and nullable DateTime map to DateTime2 so the NHibernate type matches the
            // datetime2(7) SQL type above.
            if (propertyType == typeof(DateTime))
                return "DateTime2";
            else if (propertyType == typeof(DateTime?))
                return "DateTime2";

            // Other types fall back to the base dialect's mapping.
            return base.GetColumnType(propertyType);
        }
    }
}
