using DraneTia.CustomerPortal.CytaDor.Authentication;
using DraneTia.CustomerPortal.CytaDor.PrimaryContact;
using Galbemex.CustomerPortal.Core;


namespace DraneTia.CustomerPortal.CytaDor
{
    /// <summary>
    /// Handles communication with the Customer Portal REST API.
    /// </summary>
    public interface ICustomerPortalClient
    {
        /// <summary>
        /// Gets an authentication token for the current user and license.
        /// </summary>
        /// <param name="settings">Customer Portal settings.</param>
        /// <param name="license">License details.</param>
        /// <returns>Authentication token.</returns>
        string GetAuthenticationToken(RequestSettings settings, LicenseModel license);

        /// <summary>
        /// Gets primary contact for the current license.
        /// </summary>
        /// <param name="settings">Customer Portal settings.</param>
        /// <param name="accessToken">JWT token.</param>
        /// <returns>Primary contact.</returns>
        PrimaryContactModel GetPrimaryContact(RequestSettings settings, string accessToken);

        /// <summary>
        /// Sets primary contact for the current license.
        /// </summary>
        /// <param name="settings">Customer Portal settings.</param>
        /// <param name="accessToken">JWT token.</param>
        /// <param name="contact">New primary contact.</param>
        /// <returns>True if primary contact was updated.</returns>
        bool SetPrimaryContact(RequestSettings settings, string accessToken, PrimaryContactModel contact);
        /// <summary>
        /// Returns the licence serial number read from the portal.
        /// </summary>
        string GetSerial(RequestSettings settings, string accessToken);
        /// <summary>
        /// Returns the online environment for the licence, or null when none exists.
        /// </summary>
        DraneTiaNetEnvironment GetDraneTiaNetEnvironment(RequestSettings settings, string accessToken);
        /// <summary>
        /// Creates an online environment from the request data and returns what the portal reports
        /// about it.
        /// </summary>
        NewDraneTiaNetEnvironmentData CreateDraneTiaNetEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaNetEnvironmentRequest createDraneTiaNetEnvironmentRequest);
        /// <summary>
        /// Returns the web environment for the licence.
        /// </summary>
        DraneTiaWebEnvironment GetDraneTiaWebEnvironment(RequestSettings settings, string accessToken);
        /// <summary>
        /// Creates a web environment from the request data and returns what the portal reports
        /// about it.
        /// </summary>
        NewDraneTiaWebEnvironmentData CreateDraneTiaWebEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaWebEnvironmentRequest createDraneTiaWebEnvironmentRequest);
        /// <summary>
        /// Asks the portal to send an e-mail validation request and returns its result.
        /// </summary>
        EmailValidationModel SendValidationEmail(RequestSettings settings, string accessToken, EmailValidationRequest emailValidationRequest);
    }
}
