/*
 * Wraps a single TSystem value in a subclass type TImplementing and makes the wrapper act like the
 * raw value. The protected constructor stores the value and then calls the virtual Validate hook.
 * Equality, hashing, ordering, ToString and every IConvertible member all forward to the wrapped
 * value. The conversion operators and Default go back into the subclass through CreateInstance,
 * which finds the subclass's one-argument constructor by reflection. It then compiles that
 * constructor into a delegate and caches it in a static field shared by every instance of the same
 * closed generic type. Serialization stores the value under the key "Value", and the
 * deserialization constructor reads it back from that key.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;

namespace DraneTia.Data.ValueTypes
{
    /// <summary>
    /// Serves as the base class for all value types.
    /// We take over the role of primitive types from .NET.
    /// Its two purposes are making programming easier in a language that does not support "enums" and allowing
    /// us to make sure that only valid values are stored.
    /// The validation is performed from the constructors.
    /// </summary>
    /// <typeparam name="TSystem">
    /// For typed values, this parameter is the type of the value.
    /// If you want to make, e.g., a date type, pass DateTime as the parameter for this argument.
    /// But never use string, as for string values the TImplementing type should
    /// be passed directly to the base class
    /// </typeparam>
    /// <typeparam name="TImplementing">
    /// This is the type that extends this class</typeparam>
    [Serializable]
    public abstract class ValueType<TSystem, TImplementing> :
        IEquatable<TSystem>, IComparable, IComparable<TSystem>, IConvertible, ISerializable
        where TSystem : IComparable<TSystem>
        where TImplementing : ValueType<TSystem, TImplementing>
    {
        /// <summary>
        /// Factory delegate built lazily by CreateInstance. Because the field is static in a
        /// generic class, each TSystem/TImplementing pair gets its own copy, so one subclass never
        /// uses another subclass's constructor.
        /// </summary>
        private static Func<TSystem, TImplementing> _new;

        /// <summary>
        /// Backing store for Value. Code should write it only through the Value setter, so that
        /// _convertibleValue stays in step.
        /// </summary>
        private TSystem _value;
        /// <summary>
        /// Cached IConvertible view of _value. It is null when TSystem does not implement
        /// IConvertible, or when the stored value is null. Every IConvertible member checks it
        /// before forwarding.
        /// </summary>
        private IConvertible _convertibleValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">The value to store</param>
        protected ValueType(TSystem value)
        {
            // For a value-type TSystem such as int this comparison is always false, so only
            // reference-type values like string can be rejected here.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The value is assigned before Validate runs, so an override can read it. The
            // subclass's own constructor body has not run yet at this point, so Validate cannot
            // rely on fields that constructor sets.
            Value = value;

            Validate();
        }

        /// <summary>
        /// Rebuilds the wrapper from the "Value" entry written by GetObjectData. It sets Value
        /// through the property, so the IConvertible cache is refreshed. Validate is not called on
        /// this path.
        /// </summary>
        protected ValueType(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            Value = (TSystem) info.GetValue("Value", typeof(TSystem));
        }

        /// <summary>
        /// The explicit interface member only forwards to the protected virtual method, so
        /// subclasses can add entries by overriding it. An override should keep the "Value" entry,
        /// because the deserialization constructor reads that key.
        /// </summary>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        /// <summary>
        /// Override this method in extensions to customize serialization.
        /// </summary>
        /// <exception cref="ArgumentNullException">For info == null</exception>
        [SecurityCritical]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("Value", Value);
        }

        /// <summary>
        /// This property should be used only by this class and its extensions
        /// </summary>
        protected TSystem Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // An "as" cast yields null rather than throwing, so a TSystem without IConvertible
                // simply leaves the conversion cache empty.
                _convertibleValue = _value as IConvertible;
            }
        }

        /// <summary>
        /// Override this method to implement value validation.
        /// The base implementation does not do anything and you do not need to call the base class, if
        /// you override this method.
        /// </summary>
        protected virtual void Validate()
        {
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Hashes the wrapped value, so a wrapper and an equal raw value land in the same hash
        /// bucket, in line with Equals accepting either form.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Accepts either a TImplementing or a raw TSystem. For example, a wrapper around int 5
        /// compared with a boxed 5 unboxes to 5 and returns true. A different wrapper subclass over
        /// the same int fails the "as" test, and its cast to int throws, so the result is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            TSystem system;

            TImplementing value = obj as TImplementing;
            if (value != null)
            {
                system = value.Value;
            }
            else
            {
                try
                {
                    // A cast from object to a type parameter is only an unboxing or reference
                    // cast, with no numeric or user-defined conversion. A boxed long 5 against an
                    // int TSystem therefore throws here and yields false.
                    system = (TSystem)obj;
                }
                catch (InvalidCastException)
                {
                    return false;
                }
            }

            return Equals(system);
        }

        public virtual bool Equals(TSystem other)
        {
            // Calls Equals on the argument rather than on Value, so a null argument is screened
            // out first to avoid a null dereference.
            return other != null && other.Equals(Value);
        }

        /// <summary>
        /// Casts TImplementing to TSystem, returns the value, not the object itself
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static implicit operator TSystem(ValueType<TSystem, TImplementing> value)
        {
            // The cast to object skips the user-defined operators. A null wrapper converts to
            // default(TSystem), which is 0 for int and null for string.
            return (object)value == null ? default(TSystem) : value.Value;
        }

        /// <summary>
        /// Wraps a given value, TSystem to TImplementing
        /// </summary>
        /// <param name="value">Wrapped value, TSystem</param>
        public static explicit operator ValueType<TSystem, TImplementing>(TSystem value)
        {
            // A non-null value goes through CreateInstance and so through the subclass constructor
            // and Validate. This cast can therefore throw whatever Validate throws for an invalid
            // value.
            return value == null ? null : CreateInstance(value);
        }

        public static bool operator ==(ValueType<TSystem, TImplementing> value1, ValueType<TSystem, TImplementing> value2)
        {
            // The casts to object force reference null checks. Without them this operator would
            // call itself and recurse. Two null wrappers compare equal, and a null and a non-null
            // wrapper do not.
            if ((object)value1 == null)
            {
                return (object)value2 == null;
            }

            if ((object)value2 == null)
            {
                return false;
            }
            
            return value1.Equals(value2.Value);
        }

        public static bool operator !=(ValueType<TSystem, TImplementing> value1, ValueType<TSystem, TImplementing> value2)
        {
            if ((object)value1 == null)
            {
                return (object)value2 != null;
            }

            if ((object)value2 == null)
            {
                return true;
            }
            
            return !value1.Equals(value2.Value);
        }
        
        /// <summary>
        /// Compares a value of TImplementing type to a value of TSystem
        /// </summary>
        public static bool operator ==(ValueType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            // A null wrapper equals only a null raw value. For a value-type TSystem, systemValue2
            // == null is always false, so a null wrapper compared with 0 gives false.
            if ((object)value1 == null)
            {
                return systemValue2 == null;
            }

            return value1.Equals(systemValue2);
        }
        
        public static bool operator !=(ValueType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            if ((object)value1 == null)
            {
                return systemValue2 != null;
            }

            return !value1.Equals(systemValue2);
        }

        public virtual int CompareTo(TSystem other)
        {
            // Ordering is that of the wrapped value. For example, a wrapper around 3 compared with
            // 7 returns a negative number from int.CompareTo.
            return Value.CompareTo(other);
        }

        /// <summary>
        /// Follows the usual IComparable rule that any instance sorts after null, hence 1. A
        /// TImplementing is unwrapped first and a raw TSystem is compared directly. Any other type,
        /// including a different wrapper subclass, raises ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            TImplementing implementing = obj as TImplementing;
            if (implementing != null)
            {
                return CompareTo(implementing.Value);
            }

            if (obj is TSystem)
            {
                return CompareTo((TSystem) obj);
            }

            throw new ArgumentException(
                string.Format(CultureInfo.CurrentCulture, "value must be of type '{0}' or '{1}'.", typeof(TSystem), typeof(TImplementing)));
        }

        /// <summary>
        /// Returns a value indicating the underlying type of the value
        /// </summary>
        public TypeCode GetTypeCode()
        {
            // Matches TSystem by exact type only. Enums, nullable types and other structs
            // therefore fall through to TypeCode.Object, even when their underlying type is listed
            // here.
            if (typeof(TSystem) == typeof(bool))
            {
                return TypeCode.Boolean;
            }
            if (typeof(TSystem) == typeof(byte))
            {
                return TypeCode.Byte;
            }
            if (typeof(TSystem) == typeof(char))
            {

                return TypeCode.Char;
            }
            if (typeof(TSystem) == typeof(DateTime))
            {
                return TypeCode.DateTime;
            }
            if (typeof(TSystem) == typeof(DBNull))
            {
                return TypeCode.DBNull;
            }
            if (typeof(TSystem) == typeof(decimal))
            {
                return TypeCode.Decimal;
            }
            if (typeof(TSystem) == typeof(double))
            {
                return TypeCode.Double;
            }
            if (typeof(TSystem) == typeof(short))
            {
                return TypeCode.Int16;
            }
            if (typeof(TSystem) == typeof(int))
            {
                return TypeCode.Int32;
            }
            if (typeof(TSystem) == typeof(long))
            {
                return TypeCode.Int64;
            }
            if (typeof(TSystem) == typeof(sbyte))
            {
                return TypeCode.SByte;
            }
            if (typeof(TSystem) == typeof(float))
            {
                return TypeCode.Single;
            }
            if (typeof(TSystem) == typeof(string))
            {
                return TypeCode.String;
            }
            if (typeof(TSystem) == typeof(ushort))
            {
                return TypeCode.UInt16;
            }
            if (typeof(TSystem) == typeof(uint))
            {
                return TypeCode.UInt32;
            }
            if (typeof(TSystem) == typeof(ulong))
            {
                return TypeCode.UInt64;
            }
            return TypeCode.Object;
        }

        /// <summary>
        /// This member and each conversion below forward to the wrapped value's IConvertible with
        /// the same provider. So a wrapper around int 1 gives true from ToBoolean, and range or
        /// format errors come from the underlying type. When TSystem is not IConvertible, each
        /// throws NotSupportedException instead.
        /// </summary>
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToBoolean(provider);
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToByte(provider);
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToChar(provider);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToDateTime(provider);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToDecimal(provider);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToDouble(provider);
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToInt16(provider);
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToInt32(provider);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToInt64(provider);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToSByte(provider);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToSingle(provider);
        }

        string IConvertible.ToString(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToString(provider);
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            // The wrapped value's own ToType has no knowledge of the wrapper class. A request for
            // TImplementing itself is therefore answered with a fresh instance built from the
            // current value, which runs the constructor and Validate again.
            if (conversionType == typeof(TImplementing))
            {
                return CreateInstance(Value);
            }

            return _convertibleValue.ToType(conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToUInt16(provider);
        }


        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToUInt32(provider);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            if (_convertibleValue == null)
            {
                throw new NotSupportedException(
                    string.Format(CultureInfo.CurrentCulture, "Interface '{0}' is not supported by '{1}'", typeof(IConvertible), typeof(TSystem)));
            }

            return _convertibleValue.ToUInt64(provider);
        }
        
        /// <summary>
        /// The first call searches for a constructor of any visibility that takes exactly one
        /// TSystem, and compiles it into a delegate stored in _new. Later calls skip reflection and
        /// just invoke the delegate. A subclass with no such constructor gets
        /// InvalidOperationException on every call, since _new is never set.
        /// </summary>
        public static TImplementing CreateInstance(TSystem value)
        {
            if (_new == null)
            {
                ConstructorInfo ctor = typeof(TImplementing).GetConstructor(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null,
                    new [] { typeof(TSystem) },
                    null);
                if (ctor == null)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.CurrentCulture, "No constructor with a single parameter acception '{0}' was found.", typeof(TSystem)));
                }

                // Builds the expression value => new TImplementing(value). Exceptions thrown by
                // the constructor, such as those from Validate, pass straight through the compiled
                // delegate.
                var parameter = Expression.Parameter(typeof(TSystem), "value");
                _new = Expression.Lambda<Func<TSystem, TImplementing>>(Expression.New(ctor, parameter), parameter).Compile();
            }
            return _new(value);
        }
        
        public static TImplementing Default()
        {
            TSystem value;
            // The base constructor rejects null, so string gets string.Empty in place of
            // default(string). Other types use default(TSystem), for example 0 for int or
            // DateTime.MinValue for DateTime. Any other reference-type TSystem gets null and fails
            // with ArgumentNullException, and Validate may still reject the chosen default.
            if (typeof(TSystem) == typeof(string))
            {
                value = (TSystem) (object) string.Empty;
            }
            else
            {
                value = default(TSystem);
            }
            return CreateInstance(value);
        }
    }
}
