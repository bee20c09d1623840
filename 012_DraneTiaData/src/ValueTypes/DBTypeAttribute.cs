using System;

namespace DraneTia.Data.ValueTypes
{
    /// <summary>
    /// Marks a value type class with the column type it maps to; subclasses inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class DBTypeAttribute : Attribute
    {
        #region Constructors

        public DBTypeAttribute(DBType dbType)
        {
            DBType = dbType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the constructor, so it cannot change after the attribute is created.
        /// </summary>
        public DBType DBType { get; private set; }

        /// <summary>
        ///     Specifies the length that is retrieved from/sent to the backend
        ///     storage engine.
        /// </summary>
        public int Length { get; set; }

        #endregion
    }
}
