/*
 * Per-company outcome: the code, registered and deleted flags, and an error message.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class CompanyResult
    {
        public string CompanyCode { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsDeleted { get; set; }
        public string ErrorMessage { get; set; }
    }
}
