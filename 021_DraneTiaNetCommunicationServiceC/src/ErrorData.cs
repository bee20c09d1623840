/*
 * Shape HandleError tries to read from an error body: a message and a code.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class ErrorData
    {
        public string ErrorMessage { get; set; }
        public string ErrorCode { get; set; }
    }
}
