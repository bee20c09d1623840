namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Error data for web api
    /// </summary>
    public class ErrorData
    {
        /// <summary>
        /// The error Message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The error message, as the client reads it
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The error code, as the client reads it
        /// </summary>
        public string ErrorCode { get; set; }
    }
}
