namespace DraneTia.Infoline.RedirectorClient
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Holds data regarding error handeling.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ErrorData
    {
        #region Properties

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        public string Error { get; set; }

        #endregion
    }
}
