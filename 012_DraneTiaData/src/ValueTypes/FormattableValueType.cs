/*
 * Adds IFormattable support to a wrapped value type. Both ToString overloads end in the wrapped
 * Value's own ToString(format, provider). A null format selects that value's default format. Date
 * overrides the provider-only overload to supply its own pattern.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Data.ValueTypes
{
    [Serializable]
    public abstract class FormattableValueType<TSystem, TImplementing> : ValueType<TSystem, TImplementing>, IFormattable
        where TSystem : IComparable<TSystem>, IFormattable
        where TImplementing : FormattableValueType<TSystem, TImplementing>
    {
        #region Constructors & Destructors

        protected FormattableValueType(TSystem value)
            : base(value)
        {
        }


        protected FormattableValueType(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        #endregion

        #region Methods

        public virtual string ToString(IFormatProvider formatProvider)
        {
            return ToString(null, formatProvider);
        }

        public virtual string ToString(string format, IFormatProvider formatProvider)
        {
            // Format strings and providers are interpreted entirely by TSystem.
            return Value.ToString(format, formatProvider);
        }

        #endregion
    }
}
