using System;
using System.Runtime.Serialization;

namespace DraneTia.Data.ValueTypes
{
    /// <summary>
    ///     Represents ANSI SQL-92 VARCHAR (MEMO) type.
    /// </summary>
    [Serializable, DBType(DBType.Text)]
    public sealed class Memo : StringBase<Memo>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <c>Memo</c> class.
        /// </summary>
        /// <param name="value">
        ///     The value for the string.
        /// </param>
        public Memo(string value)
            : base(value)
        {
        }


        /// <summary>
        ///     Initializes a new instance of the <c>Memo</c> class from 
        ///     serialized data.
        /// </summary>
        private Memo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        #endregion
    }
}
