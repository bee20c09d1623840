/*
 * Wraps a PrimaryContactModel as Response, which the constructor creates so it starts non-null.
 */
namespace DraneTia.CustomerPortal.CytaDor.PrimaryContact
{
    public class PrimaryContactResponse
    {
        public PrimaryContactResponse()
        {
            Response = new PrimaryContactModel();
        }

        public PrimaryContactModel Response { get; set; }
    }
}
