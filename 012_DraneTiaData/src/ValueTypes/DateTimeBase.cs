using System;
using System.Runtime.Serialization;

namespace DraneTia.Data.ValueTypes
{
    /// <summary>
    /// Adds null-aware comparison operators between wrapped values and raw DateTime values;
    /// subclasses can narrow Equals and CompareTo, for example to the date part.
    /// </summary>
    [Serializable]
    public abstract class DateTimeBase<TImplementing> : FormattableValueType<DateTime, TImplementing>
        where TImplementing : FormattableValueType<DateTime, TImplementing>
    {
        #region Constructors & Destructors

        protected DateTimeBase(DateTime value)
            : base(value)
        {
        }

        protected DateTimeBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        #endregion

        #region Operators

        /// <summary>
        /// Two null references are equal; null is never equal to a non-null value.
        /// </summary>
        public static bool operator ==(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
            {
                return (object)value2 == null;
            }

            if ((object)value2 == null)
                return false;

            // Goes through the virtual Equals(DateTime), so Date compares only the date part of
            // value2.
            return value1.Equals(value2.Value);
        }

        public static bool operator !=(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
                return ((object)value2 != null);

            if ((object)value2 == null)
                return true;

            return !value1.Equals(value2.Value);
        }

        /// <summary>
        /// A raw DateTime never equals a null wrapper.
        /// </summary>
        public static bool operator ==(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return false;

            return value2.Equals(systemValue1);
        }

        public static bool operator !=(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return true;

            return !value2.Equals(systemValue1);
        }

        /// <summary>
        /// Every ordering operator returns false when a wrapper operand is null, so a &gt; b and a
        /// &lt;= b can both be false.
        /// </summary>
        public static bool operator >(DateTimeBase<TImplementing> value1, DateTime systemValue2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            return (value1.CompareTo(systemValue2) > 0);
        }

        public static bool operator >(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            if ((object)value2 == null)
                return false;

            return (value1.CompareTo(value2.Value) > 0);
        }

        public static bool operator >(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return false;

            // The operands are swapped, so the comparison sign is reversed: systemValue1 > value2
            // means value2 < systemValue1.
            return (value2.CompareTo(systemValue1) < 0);
        }

        public static bool operator >=(DateTimeBase<TImplementing> value1, DateTime systemValue2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            return (value1.CompareTo(systemValue2) >= 0);
        }

        public static bool operator >=(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            if ((object)value2 == null)
                return false;

            return (value1.CompareTo(value2.Value) >= 0);
        }

        public static bool operator >=(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return false;

            // systemValue1 >= value2 is written as value2 <= systemValue1.
            return (value2.CompareTo(systemValue1) <= 0);
        }

        public static bool operator <(DateTimeBase<TImplementing> value1, DateTime systemValue2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            return (value1.CompareTo(systemValue2) < 0);
        }

        public static bool operator <(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            if ((object)value2 == null)
                return false;

            return (value1.CompareTo(value2.Value) < 0);
        }

        public static bool operator <(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return false;

            // systemValue1 < value2 is written as value2 > systemValue1.
            return (value2.CompareTo(systemValue1) > 0);
        }


        public static bool operator <=(DateTimeBase<TImplementing> value1, DateTime systemValue2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return false;

            return (value1.CompareTo(systemValue2) <= 0);
        }

        /// <summary>
        /// Unlike the other ordering operators, null &lt;= null is true here.
        /// </summary>
        public static bool operator <=(DateTimeBase<TImplementing> value1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value1 == null)
                return (value2 == null);

            if ((object)value2 == null)
                return false;

            return (value1.CompareTo(value2.Value) <= 0);
        }

        public static bool operator <=(DateTime systemValue1, DateTimeBase<TImplementing> value2)
        {
            // Take care of comparison to null references first.

            if ((object)value2 == null)
                return false;

            // systemValue1 <= value2 is written as value2 >= systemValue1.
            return (value2.CompareTo(systemValue1) >= 0);
        }

        #endregion
    }
}
