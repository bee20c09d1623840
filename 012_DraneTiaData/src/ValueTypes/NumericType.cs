/*
 * Gives wrapped numeric values arithmetic, comparison, exclusive-or and negation operators by
 * forwarding their wrapped Value to Calculator<TSystem>, which compiles the matching operator for
 * TSystem on first use. Arithmetic passes through BinaryOperation or UnaryOperation, which apply
 * the delegate and rebuild a TImplementing through CreateInstance, so every result is a new
 * instance. The right operand may be a raw TSystem or another TImplementing. A TSystem that lacks
 * an operator fails only when that operator is used.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Data.ValueTypes
{
    [Serializable]
    public abstract class NumericType<TSystem, TImplementing> : FormattableValueType<TSystem, TImplementing>, IComparable
        where TSystem : IComparable<TSystem>, IFormattable
        where TImplementing : NumericType<TSystem, TImplementing>
    {
        #region Constructors & Destructors

        protected NumericType(TSystem value)
            : base(value)
        {
        }



        protected NumericType(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        #endregion

        #region Operators

        public static TImplementing operator +(NumericType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            // value1 must not be null, because BinaryOperation reads value1.Value directly.
            return BinaryOperation(value1, systemValue2, Calculator<TSystem>.Add);
        }

        public static TImplementing operator +(NumericType<TSystem, TImplementing> value1, TImplementing implementingValue2)
        {
            // The TImplementing operand is passed where a TSystem is expected, relying on an
            // implicit conversion from TImplementing to TSystem.
            return BinaryOperation(value1, implementingValue2, Calculator<TSystem>.Add);
        }

        public static TImplementing operator -(NumericType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            return BinaryOperation(value1, systemValue2, Calculator<TSystem>.Subtract);
        }

        public static TImplementing operator -(NumericType<TSystem, TImplementing> value1, TImplementing implementingValue2)
        {
            return BinaryOperation(value1, implementingValue2, Calculator<TSystem>.Subtract);
        }

        public static TImplementing operator *(NumericType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            return BinaryOperation(value1, systemValue2, Calculator<TSystem>.Multiply);
        }

        public static TImplementing operator *(NumericType<TSystem, TImplementing> value1, TImplementing implementingValue2)
        {
            return BinaryOperation(value1, implementingValue2, Calculator<TSystem>.Multiply);
        }

        public static TImplementing operator /(NumericType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            // For an int-backed type, 7 divided by 2 yields a wrapped 3, and a zero divisor throws
            // DivideByZeroException from the compiled delegate.
            return BinaryOperation(value1, systemValue2, Calculator<TSystem>.Divide);
        }

        public static TImplementing operator /(NumericType<TSystem, TImplementing> value1, TImplementing implementingValue2)
        {
            return BinaryOperation(value1, implementingValue2, Calculator<TSystem>.Divide);
        }

        public static bool operator >(NumericType<TSystem, TImplementing> value1, NumericType<TSystem, TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
                return false;

            // Strict ordering treats a null on either side as unordered, so > and < return false
            // even when both are null.
            if ((object)value2 == null)
                return false;

            // The comparison uses TSystem's own operator through the calculator, not
            // IComparable<TSystem>.
            return Calculator<TSystem>.GreaterThan(value1.Value, value2.Value);
        }

        /// <summary>
        /// Unlike &gt; and &lt;, this treats two nulls as equal and returns true; a null on only
        /// one side gives false.
        /// </summary>
        public static bool operator >=(NumericType<TSystem, TImplementing> value1, NumericType<TSystem, TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
                return ((object)value2 == null);

            if ((object)value2 == null)
                return false;

            return Calculator<TSystem>.GreaterThanOrEqual(value1.Value, value2.Value);
        }

        public static bool operator <(NumericType<TSystem, TImplementing> value1, NumericType<TSystem, TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
                return false;

            if ((object)value2 == null)
                return false;

            return Calculator<TSystem>.LessThan(value1.Value, value2.Value);
        }

        /// <summary>
        /// Mirrors &gt;= for nulls: both null gives true, one null gives false.
        /// </summary>
        public static bool operator <=(NumericType<TSystem, TImplementing> value1, NumericType<TSystem, TImplementing> value2)
        {
            // Take care of comparison to null referencees first.

            if ((object)value1 == null)
                return ((object)value2 == null);

            if ((object)value2 == null)
                return false;

            return Calculator<TSystem>.LessThanOrEqual(value1.Value, value2.Value);
        }

        /// <summary>
        /// ^ is exclusive-or, not a power: for an int-backed value, 6 and 3 give 5, while a
        /// floating-point TSystem throws InvalidOperationException because no XOR operator exists.
        /// </summary>
        public static TImplementing operator ^(NumericType<TSystem, TImplementing> value1, TSystem systemValue2)
        {
            return BinaryOperation(value1, systemValue2, Calculator<TSystem>.ExclusiveOr);
        }

        public static TImplementing operator ^(NumericType<TSystem, TImplementing> value1, TImplementing implementingValue2)
        {
            return BinaryOperation(value1, implementingValue2, Calculator<TSystem>.ExclusiveOr);
        }

        /// <summary>
        /// Unary minus negates the wrapped value; for an int-backed value, 5 becomes -5.
        /// </summary>
        public static TImplementing operator -(NumericType<TSystem, TImplementing> value)
        {
            return UnaryOperation(value, Calculator<TSystem>.Negate);
        }

        private static TImplementing BinaryOperation(NumericType<TSystem, TImplementing> value1, TSystem value2, Func<TSystem, TSystem, TSystem> binaryOperation)
        {
            // The left operand supplies the first argument, which matters for subtraction and
            // division: wrapped 10 minus 4 computes 10 - 4 = 6, not 4 - 10.
            return CreateInstance(binaryOperation(value1.Value, value2));
        }

        private static TImplementing UnaryOperation(NumericType<TSystem, TImplementing> value, Func<TSystem, TSystem> unaryOperation)
        {
            // Wraps the negated raw value in a new TImplementing; the operand itself is not
            // modified.
            return CreateInstance(unaryOperation(value.Value));
        }


        #endregion
    }
}
