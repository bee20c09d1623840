namespace DraneTia.Infoline.RedirectorClient
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Holds a paged list of data. The paging mechanics should be handled via the <see cref="PageNumber"/>, <see cref="PageSize"/>, <see cref="PageCount"/>, <see cref="TotalRowCount"/>  and <see cref="Rows" /> propeties.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    [ExcludeFromCodeCoverage]
    public sealed class PagedResultData<T>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the requested page number.
        /// </summary>
        /// <value>The page number.</value>
        public int PageNumber { get; set; }

        /// <summary>
        /// Gets or sets the requested page size.
        /// </summary>
        /// <value>The size of the page.</value>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the number of available pages.
        /// </summary>
        /// <value>The page count.</value>
        public int PageCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of matching rows.
        /// </summary>
        /// <value>The total row count.</value>
        public int TotalRowCount { get; set; }

        /// <summary>
        /// Gets or sets the rows.
        /// </summary>
        /// <value>The rows.</value>
        public List<T> Rows { get; set; } 
        #endregion
    }
}
