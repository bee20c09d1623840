namespace DraneTia.CustomerPortal.CytaDor.PrimaryContact
{
    /// <summary>
    /// The primary contact of the licence holder as the Customer Portal keeps it.
    /// </summary>
    public class PrimaryContactModel
    {
        public string EmailAddress { get; set; }

        public string ConfirmEmailAddress { get; set; }
    }
}
