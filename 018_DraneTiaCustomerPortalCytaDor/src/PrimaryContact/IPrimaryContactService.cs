namespace DraneTia.CustomerPortal.CytaDor.PrimaryContact
{
    /// <summary>
    /// Primary contact service, communicates with Customer Portal REST API.
    /// </summary>
    public interface IPrimaryContactService
    {
        /// <summary>
        /// Gets primary contact for current license.
        /// </summary>
        /// <param name="settings">Customer Portal settings.</param>
        /// <param name="accessToken">JWT token.</param>
        /// <returns>Primary contact.</returns>
        PrimaryContactModel GetPrimaryContact(RequestSettings settings, string accessToken);

        /// <summary>
        /// Sets primary contact for current license.
        /// </summary>
        /// <param name="settings">Customer Portal settings.</param>
        /// <param name="accessToken">JWT token.</param>
        /// <param name="contact">New primary contact.</param>
        /// <returns>True if primary contact was updated.</returns>
        bool SetPrimaryContact(RequestSettings settings, string accessToken, PrimaryContactModel contact);
    }
}
