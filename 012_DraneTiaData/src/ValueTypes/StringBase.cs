/*
 * Wraps a string and adds concatenation, length and character indexing, all read from the wrapped
 * Value. The + operator appends a plain string to the left operand's Value and builds a new
 * TImplementing through CreateInstance, leaving the operand unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Data.ValueTypes
{
    [Serializable]
    public abstract class StringBase<TImplementing> : ValueType<string, TImplementing>
        where TImplementing : ValueType<string, TImplementing>
    {
        #region Constructors & Destructors

        protected StringBase(string value)
            : base(value)
        {
        }


        protected StringBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        #endregion

        #region Operators

        public static TImplementing operator +(StringBase<TImplementing> value1, string value2)
        {
            if ((object)value1 == null) throw new ArgumentNullException("value1");
            // A null right operand concatenates as empty text, so the result holds the same
            // characters as value1.
            return CreateInstance(value1.Value + value2);
        }

        #endregion

        #region Properties

        public int Length
        {
            get
            {
                return Value.Length;
            }
        }

        public char this[int index]
        {
            get
            {
                // An index outside 0 to Length - 1 throws IndexOutOfRangeException from the string
                // indexer.
                return Value[index];
            }
        }


        #endregion
    }
}
