/*
 * For MySQL, properties whose DB type is Text get the SQL type LONGTEXT; all other types fall back
 * to the base, which returns null.
 */
using System;
using DraneTia.Data.ValueTypes;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    public class MySqlMappingDialect : MappingDialectBase
    {
        public MySqlMappingDialect()
        {
        }

        public override string GetSqlType(Type propertyType)
        {
            var dbType = TypeHelper.GetDbType(propertyType);
            if (dbType == DBType.Text)
            {
                return "LONGTEXT";
            }

            return base.GetSqlType(propertyType);
        }
    }
}
