/*
 * Declares how property types map to column and SQL type names, and whether index names must be
 * unique.
 */
using System;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
	public interface IMappingDialect
	{
		bool UniqueIndexNames { get; }

		string GetColumnType(Type propertyType);
		string GetSqlType(Type propertyType);
	}
}
