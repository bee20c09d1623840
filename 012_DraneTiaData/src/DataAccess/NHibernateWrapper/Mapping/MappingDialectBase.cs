/*
 * Default mapping dialect: it emits plain NHibernate type names and no SQL type overrides. It also
 * holds the factory that picks a dialect subclass for a configured NHibernate dialect.
 */
using System;
using NHibernate.Dialect;
using DraneTia.Data.ValueTypes;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Base mapping dialect for dialects that can use the mapping tags without any changes.
    /// </summary>
    public class MappingDialectBase : IMappingDialect
    {
        public MappingDialectBase()
        {
        }

        public virtual bool UniqueIndexNames
        {
            get { return false; }
        }

        /// <summary>
        /// The is checks also match subclasses of these NHibernate dialects. Any other dialect, and
        /// null, gets the base class.
        /// </summary>
        public static IMappingDialect Create(Dialect hibernateDialect)
        {
            if (hibernateDialect is MsSql2012Dialect)
            {
                return new Sql2012MappingDialect();
            }

            if (hibernateDialect is MySQLDialect)
            {
                return new MySqlMappingDialect();
            }

            if (hibernateDialect is SQLiteDialect)
            {
                return new SQLiteMappingDialect();
            }

            return new MappingDialectBase();
        }

        public virtual string GetColumnType(Type propertyType)
        {
            if (propertyType == null)
            {
                throw new ArgumentNullException("propertyType");
            }

            Type valueTypeType;
            // Value-type properties map to an NHibernate value type built from both the value type
            // and the property type. Byte arrays map to BinaryBlob, and any other type is named by
            // its assembly-qualified name.
            if (ValueTypeHelper.GetTypeOfValueType(propertyType, out valueTypeType))
            {
                var nhValueType = TypeHelper.BuildNHibernateValueType(valueTypeType, propertyType);
                return nhValueType.AssemblyQualifiedName;
            }

            if (propertyType == typeof(byte[]))
            {
                return "BinaryBlob";
            }

            return propertyType.AssemblyQualifiedName;
        }

        public virtual string GetSqlType(Type propertyType)
        {
            // Null means this dialect forces no SQL type for the property.
            return null;
        }
    }
}
