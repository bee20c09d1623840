namespace DraneTia.CustomerPortal.CytaDor
{
    /// <summary>
    /// Error information.
    /// The JSON error object returned by the API is deserialized to this class.
    /// </summary>
    internal sealed class ErrorData
    {
        /// <summary>
        /// Gets or sets the error message that describes the exception.
        /// </summary>
        /// <value>A description of the exception, the cause and what to do to resolve it.</value>
        public string ErrorMessage { get; set; }
    }
}
