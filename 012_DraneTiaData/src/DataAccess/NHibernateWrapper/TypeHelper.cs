using System;
using System.Collections;
using System.Collections.Generic;

using DraneTia.Data.ValueTypes;

namespace DraneTia.Data.DataAccess.NHibernateWrapper;

/// <summary>
/// Helper for handling reflection concerning type.
/// </summary>
internal static class TypeHelper
{
	/// <summary>
	/// Gets the underlaying item type of a collection type.
	/// </summary>
	/// <param name="listType">The collection type.</param>
	/// <returns>List item type.</returns>
	public static Type GetListItemType(Type listType)
	{
		if (listType == null)
			throw new ArgumentNullException(nameof(listType));

		// Handle arrays.
		Type itemType = listType.GetInterface(typeof(IEnumerable<>).Name);
		if (itemType == null)
			itemType = listType;

		// Non-generic collections are rejected, because their item type cannot be found.
		if (!itemType.IsGenericType || itemType.GetGenericTypeDefinition() != typeof(IEnumerable<>))
			throw new ArgumentException("List type must implement IEnumerable<T>.");

		var arguments = itemType.GetGenericArguments();
		if (arguments.Length != 1)
			throw new ArgumentException("List type must implement IEnumerable<T>.");

		return arguments[0];
	}

	/// <summary>
	/// Builds a <see cref="NHibernateValueType{SystemType,ValueType}"/> type.
	/// </summary>
	/// <param name="systemType">A type that specifies the underlaying system type of value type.</param>
	/// <param name="valueType">A type that specifies value type to build NHibernate type for.</param>
	/// <returns>NHibernate type.</returns>
	public static Type BuildNHibernateValueType(Type systemType, Type valueType)
	{
		if (valueType == null)
			throw new ArgumentNullException(nameof(valueType));

		if (systemType == null)
			throw new ArgumentNullException(nameof(systemType));

		return typeof(NHibernateValueType<,>).MakeGenericType(systemType, valueType);
	}

	/// <summary>
	/// A length is returned only for string or string-based value types that have a
	/// DBTypeAttribute; otherwise the result is null.
	/// </summary>
	public static int? GetLength(Type type)
	{
		bool hasSupportedBaseType = false;
		if (type == typeof(string))
			hasSupportedBaseType = true;
		else
		{
			if (ValueTypeHelper.GetTypeOfValueType(type, out var systemType))
				hasSupportedBaseType = (systemType == typeof(string));
		}

		if (!hasSupportedBaseType)
			return null;

		DBTypeAttribute dbType = null;
		var attributes = type.GetCustomAttributes(typeof(DBTypeAttribute), true);
		if (attributes.Length > 0)
			dbType = attributes[0] as DBTypeAttribute;

		if (dbType != null)
			return dbType.Length;

		return null;

	}

	public static DBType GetDbType(Type type)
	{
		// Inherited attributes count, so derived value types keep their base type's DB type.
		if (Attribute.IsDefined(type, typeof(DBTypeAttribute), true))
		{
			var attribute = (DBTypeAttribute)type.GetCustomAttributes(typeof(DBTypeAttribute), true)[0];
			return attribute.DBType;
		}

		return DBType.Default;
	}

}
