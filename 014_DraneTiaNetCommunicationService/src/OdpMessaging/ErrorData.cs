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
    }
}
