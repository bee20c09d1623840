/*
 * Lets NHibernate store a ValueType wrapper in a single column of its underlying SystemType. The
 * NHibernate column type is chosen once per closed generic type: a DBTypeAttribute on the value
 * type is consulted first, and the system type table is the fallback. Values are treated as
 * immutable, so copy, assemble and replace return the instance they receive. Reading wraps
 * non-null column values through CreateInstance, and writing unwraps by casting back to
 * SystemType.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

using DraneTia.Data.ValueTypes;

using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.Type;
using NHibernate.UserTypes;

namespace DraneTia.Data.DataAccess.NHibernateWrapper;

/// <summary>
/// NHibernate type that maps between the system and value type.
/// </summary>
/// <typeparam name="SystemType">Type of underlaying data type.</typeparam>
/// <typeparam name="ValueType">Type of user type.</typeparam>
internal class NHibernateValueType<SystemType, ValueType> : IUserType
	where SystemType : IComparable<SystemType>, IConvertible
	where ValueType : ValueType<SystemType, ValueType>
{
	/// <summary>
	/// Initialized once for each SystemType and ValueType pair; an unsupported combination throws
	/// from this initializer, so the first use of that closed type fails with
	/// TypeInitializationException.
	/// </summary>
	private static NullableType _hibernateType = GetNHibernateType();

	public NHibernateValueType()
		: base() { }

	public object Assemble(object cached, object owner) => cached;

	public object DeepCopy(object value) => value;

	public object Disassemble(object value) => value;

	/// <summary>
	/// Null equals only null; otherwise x's own Equals decides.
	/// </summary>
	public new bool Equals(object x, object y)
	{
		if (x == null)
			return y == null;
		return x.Equals(y);
	}

	public int GetHashCode(object x)
	{
		if (x == null)
			throw new ArgumentNullException(nameof(x));
		return x.GetHashCode();
	}

	/// <summary>
	/// Declared immutable, consistent with DeepCopy, Assemble and Replace returning the given
	/// instance.
	/// </summary>
	public bool IsMutable => false;

	public Type ReturnedType => typeof(ValueType);

	public object Replace(object original, object target, object owner) => original;

	public SqlType[] SqlTypes
	{
		get
		{
			// Always a single column, typed by the NHibernate type chosen at initialization.
			return new SqlType[] { _hibernateType.SqlType };
		}
	}

	/// <summary>
	/// Gets the NHibernate type associated with the <see cref="ValueType"/> based on the underlaying system type
	/// or value type attributes.
	/// </summary>
	/// <returns>An instance of <see cref="IType"/>.</returns>
	private static NullableType GetNHibernateType()
	{
		var type = typeof(ValueType);
		var systemType = typeof(SystemType);
		NullableType nullableType = null;

		// For example, a string-based value type marked with DBType.Text maps to StringClob, while
		// an unmarked one falls through to String.
		if (Attribute.IsDefined(type, typeof(DBTypeAttribute)))
			nullableType = GetTypeFromDbType();

		// The fallback also covers an attribute set to DBType.Default, for which GetTypeFromDbType
		// returns null.
		if (nullableType == null)
			nullableType = GetTypeFromSystemType(systemType);

		if (nullableType == null)
			throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Type '{0}' with base type '{1}' is not supported.", type, systemType));

		return nullableType;
	}

	private static NullableType GetTypeFromSystemType(Type systemType)
	{
		// Exact type matches only, across seventeen system types; anything else returns null and
		// makes GetNHibernateType throw.
		if (systemType == typeof(bool))
			return NHibernateUtil.Boolean;

		if (systemType == typeof(byte))
			return NHibernateUtil.Byte;

		if (systemType == typeof(char))
			return NHibernateUtil.Character;

		if (systemType == typeof(DateTime))
			return NHibernateUtil.DateTime;

		if (systemType == typeof(decimal))
			return NHibernateUtil.Decimal;

		if (systemType == typeof(double))
			return NHibernateUtil.Double;

		if (systemType == typeof(Guid))
			return NHibernateUtil.Guid;

		if (systemType == typeof(short))
			return NHibernateUtil.Int16;

		if (systemType == typeof(int))
			return NHibernateUtil.Int32;

		if (systemType == typeof(long))
			return NHibernateUtil.Int64;

		if (systemType == typeof(sbyte))
			return NHibernateUtil.SByte;

		if (systemType == typeof(float))
			return NHibernateUtil.Single;

		if (systemType == typeof(string))
			return NHibernateUtil.String;

		if (systemType == typeof(TimeSpan))
			return NHibernateUtil.TimeSpan;

		if (systemType == typeof(ushort))
			return NHibernateUtil.UInt16;

		if (systemType == typeof(uint))
			return NHibernateUtil.UInt32;

		if (systemType == typeof(ulong))
			return NHibernateUtil.UInt64;

		return null;
	}

	private static NullableType GetTypeFromDbType()
	{
		var type = typeof(ValueType);
		// TypeHelper.GetDbType reads the attribute, including inherited ones, and returns
		// DBType.Default when none is present.
		var dbType = TypeHelper.GetDbType(type);

		switch (dbType)
		{
			case DBType.Default:
				return null;
			case DBType.String:
				return NHibernateUtil.String;
			case DBType.Text:
				return NHibernateUtil.StringClob;
			default:
				// Any DBType other than the three handled above throws instead of falling back to
				// the system type.
				throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "DbType '{0}' is not supported.", dbType));
		}
	}

	public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
	{
		if (names == null)
			throw new ArgumentNullException(nameof(names));
		// Only the first column name is read; a database null yields a null result.
		object value = _hibernateType.NullSafeGet(rs, names[0], session);

		ValueType result;
		if (value != null)
			result = ValueType<SystemType, ValueType>.CreateInstance((SystemType)value);
		else
			result = null;
		return result;
	}

	public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
	{
		object systemValue;
		if (value == null)
			systemValue = null;
		else
			systemValue = (SystemType)(ValueType<SystemType, ValueType>)(ValueType)value;

		_hibernateType.NullSafeSet(cmd, systemValue, index, session);
	}

}
