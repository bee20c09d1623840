using System;

namespace DraneTia.Shared.Utility
{
    /// <summary>
    /// Represents a fully specified field name with alias.
    /// </summary>
    /// <remarks>
    /// When a new instance is created, the specified <paramref name="field"/> is parsed
    /// and the <see cref="Table"/> and <see cref="Name"/> properties are filled. The format
    /// of the <paramref name="field"/> is as follows: {[Table.]Name}
    /// If <see cref="Table"/> is not specified in the <paramref name="field"/> string,
    /// than either the default table is used (as specified in the second constructor overload)
    /// or the <see cref="Name"/> gets filled with the full <paramref name="field"/> string value.
    /// </remarks>
    [Serializable]
    public sealed class FieldName
    {
        /// <summary>
        /// Backing value for Alias; null means the alias falls back to Name.
        /// </summary>
        string _alias;
        /// <summary>
        /// Initializes an empty instance of the class.
        /// </summary>
        public FieldName() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldName"/> class.
        /// </summary>
        /// <param name="field">The field name.</param>
        /// <param name="defaultTable">The default table name.</param>
        /// <exception cref="ArgumentException">
        /// 1. <paramref name="field"/> is not specified.
        /// 2. <paramref name="defaultTable"/> is not specified.
        /// </exception>
        public FieldName(string field, string defaultTable)
        {
            // Only null and empty are rejected; a string of spaces passes and becomes the Name.
            if (string.IsNullOrEmpty(field))
            {
                throw new ArgumentException("field must be specified.");
            }
            if (String.IsNullOrEmpty(defaultTable))
            {
                throw new ArgumentException("defaultTable must be specified.");
            }
            // The dot separates table from name, e.g. "Orders.Id" gives Table "Orders" and Name
            // "Id".
            string[] ar = field.Split('.');
            if (ar.Length == 1) //[Field Alias]
            {
                this.Name = ar[0];
                // Unlike the single-argument constructor, Table is never left null here, so
                // FullName always includes a table.
                this.Table = defaultTable;
            }
            else //[Table.Field Alias]
            {
                this.Table = ar[0];
                this.Name = ar[1];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldName"/> class.
        /// </summary>
        /// <param name="field">The field name.</param>
        /// <exception cref="ArgumentException">
        /// 1. <paramref name="field"/> is not specified.
        /// </exception>
        public FieldName(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new ArgumentException("field must be specified.");
            }
            // Same split as the other constructor, but without a table prefix Table stays null and
            // FullName is the bare Name.
            string[] ar = field.Split('.');
            if (ar.Length == 1) //[Field Alias]
            {
                this.Name = ar[0];
            }
            else //[Table.Field Alias]
            {
                this.Table = ar[0];
                this.Name = ar[1];
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        public string Table { get; set; }

        /// <summary>
        /// Gets the fully specified name.
        /// </summary>
        public string FullName
        {
            get
            {
                // Only a null Table is left out; an empty Table still yields a leading dot, e.g.
                // ".Id".
                if (this.Table != null)
                {
                    return this.Table + "." + Name;
                }
                return Name;
            }
        }

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        public string Alias
        {
            get
            {
                // An alias that was never set, or was set to null, mirrors Name, so Equals and
                // GetHashCode treat it as equal to the name.
                if (_alias == null)
                {
                    return Name;
                }
                return _alias;
            }
            set { _alias = value; }
        }

        /// <summary>
        /// Determines whether the specified field name is equal to an instance of the <see cref="FieldName"/> class.
        /// </summary>
        /// <remarks>
        /// This method performs a case insensitive comparison of all the fields.
        /// </remarks>
        public override bool Equals(object obj)
        {
            FieldName fn = obj as FieldName;
            // A non-FieldName argument cannot be this instance, so the reference comparison in
            // base.Equals always returns false here.
            if (fn == null)
            {
                return base.Equals(obj);
            }
            // The static string.Equals lets two null tables match.
            return fn.Name.Equals(this.Name, StringComparison.OrdinalIgnoreCase)
                && fn.Alias.Equals(this.Alias, StringComparison.OrdinalIgnoreCase)
                && string.Equals(fn.Table, this.Table, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines whether the specified field name is equal to the current field name.
        /// </summary>
        /// <param name="fn">The field name.</param>
        /// <param name="defaultTable">
        /// The default table to use if the <see cref="Table"/> is not specified.
        /// </param>
        /// <remarks>
        /// All the values are compared case insensitive.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// 1. <paramref name="fn"/> is <c>null</c>.
        /// 2. <paramref name="defaultTable"/> is <c>null</c>.
        /// </exception>
        /// <returns>
        /// A value indicating the current field name is equal to the specified field name;
        /// <c>True</c> if equal, <c>False</c> otherwise.
        /// </returns>
        public bool Equals(FieldName fn, string defaultTable)
        {
            if (fn == null)
            {
                throw new ArgumentNullException("fn");
            }
            if (defaultTable == null)
            {
                throw new ArgumentNullException("defaultTable");
            }

            // A missing table on either side is replaced by defaultTable first, so "Id" with
            // default "Orders" equals "Orders.Id".
            return fn.Name.Equals(this.Name, StringComparison.OrdinalIgnoreCase)
                && fn.Alias.Equals(this.Alias, StringComparison.OrdinalIgnoreCase)
                && (fn.Table ?? defaultTable).Equals(this.Table ?? defaultTable, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Upper-casing before hashing keeps the hash consistent with the case-insensitive
            // Equals: "id" and "ID" hash alike.
            int iName = Name == null ? 0 : Name.ToUpperInvariant().GetHashCode();
            int iTable = Table == null ? 0 : Table.ToUpperInvariant().GetHashCode();
            int iAlias = Alias == null ? 0 : Alias.ToUpperInvariant().GetHashCode();

            // XOR ignores which field a value came from; this only adds collisions and keeps equal
            // instances hashing equal.
            return iName ^ iTable ^ iAlias;
        }
    }
}
