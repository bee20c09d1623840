/*
 * Gives callers one public entry point to the portal by forwarding each call unchanged to one of
 * four services, which build and send the HTTP requests. The public constructor pulls those
 * services from ServiceLocator, while the internal one takes them directly so tests can pass
 * substitutes. The client keeps no state beyond these four references, and the token returned by
 * GetAuthenticationToken is what callers pass as accessToken to the other calls.
 */
namespace DraneTia.CustomerPortal.CytaDor
{
    using System;

    using Galbemex.CustomerPortal.Core;

    using DraneTia.CustomerPortal.CytaDor.DraneTiaNet;
    using DraneTia.CustomerPortal.CytaDor.DraneTiaWeb;
    using DraneTia.CustomerPortal.CytaDor.Authentication;
    using DraneTia.CustomerPortal.CytaDor.PrimaryContact;
    
    public sealed class CustomerPortalClient : ICustomerPortalClient
    {
        /// <summary>
        /// The constructor sets each of these once and rejects null, so none of them is null
        /// afterwards; each handles one group of endpoints.
        /// </summary>
        private IAuthenticationService _authenticationService;
        private IPrimaryContactService _primaryContactService;
        private IDraneTiaNetService _draneTiaNetService;
        private IDraneTiaWebService _draneTiaWebService;

        /// <summary>
        /// Resolving here runs ServiceLocator's static setup on first use, so each new client gets
        /// the services of the current locator instance; swapping the locator affects clients
        /// created afterwards, not existing ones.
        /// </summary>
        public CustomerPortalClient()
            : this(
                ServiceLocator.Resolve<IAuthenticationService>(), 
                ServiceLocator.Resolve<IPrimaryContactService>(), 
                ServiceLocator.Resolve<IDraneTiaNetService>(), 
                ServiceLocator.Resolve<IDraneTiaWebService>())
        {
        }

        /// <summary>
        /// Internal constructor to enable mock unit testing the client.
        /// </summary>
        /// <param name="authenticationService">The authentication service to use.</param>
        /// <param name="primaryContactService">The primary contact service to use.</param>
        /// <param name="draneTiaNetService">The DraneTia Net service to use.</param>
        /// <param name="draneTiaWebService">The DraneTia Web service to use.</param>
        /// <exception cref="ArgumentNullException">Any of the arguments is null.</exception>
        internal CustomerPortalClient(
            IAuthenticationService authenticationService, 
            IPrimaryContactService primaryContactService, 
            IDraneTiaNetService draneTiaNetService, 
            IDraneTiaWebService draneTiaWebService)
        {
            // The checks run in parameter order, so when several arguments are null the exception
            // names the first of them.
            if (authenticationService == null)
            {
                throw new ArgumentNullException("authenticationService");
            }

            if (primaryContactService == null)
            {
                throw new ArgumentNullException("primaryContactService");
            }

            if (draneTiaNetService == null)
            {
                throw new ArgumentNullException("draneTiaNetService");
            }

            if (draneTiaWebService == null)
            {
                throw new ArgumentNullException("draneTiaWebService");
            }

            _authenticationService = authenticationService;
            _primaryContactService = primaryContactService;
            _draneTiaNetService = draneTiaNetService;
            _draneTiaWebService = draneTiaWebService;
        }

        /// <summary>
        /// The authentication service checks only settings, and the returned string is the Token
        /// field of its JSON reply.
        /// </summary>
        public string GetAuthenticationToken(RequestSettings settings, DraneTia.CustomerPortal.CytaDor.Authentication.LicenseModel license)
        {
            return this._authenticationService.GetAuthenticationToken(settings, license);
        }

        /// <summary>
        /// Returns an empty PrimaryContactModel rather than null when the service reply has no
        /// body.
        /// </summary>
        public PrimaryContactModel GetPrimaryContact(RequestSettings settings, string accessToken)
        {
            return _primaryContactService.GetPrimaryContact(settings, accessToken);
        }

        /// <summary>
        /// The contact passed in is changed before sending, because its ConfirmEmailAddress is
        /// overwritten with EmailAddress; true comes back on 200 or 204, and other statuses throw
        /// CustomerPortalException instead of returning false.
        /// </summary>
        public bool SetPrimaryContact(RequestSettings settings, string accessToken, PrimaryContactModel contact)
        {
            return _primaryContactService.SetPrimaryContact(settings, accessToken, contact);
        }
        /// <summary>
        /// Serial lookup, environment reads and validation e-mails all go through the DraneTia
        /// Net service.
        /// </summary>
        public string GetSerial(RequestSettings settings, string accessToken)
        {
            return _draneTiaNetService.GetSerial(settings, accessToken);
        }

        public DraneTiaNetEnvironment GetDraneTiaNetEnvironment(RequestSettings settings, string accessToken)
        {
            return _draneTiaNetService.GetDraneTiaNetEnvironment(settings, accessToken);
        }

        public NewDraneTiaNetEnvironmentData CreateDraneTiaNetEnvironment(
            RequestSettings settings, string accessToken, CreateDraneTiaNetEnvironmentRequest createDraneTiaNetEnvironmentRequest)
        {
            return _draneTiaNetService.CreateDraneTiaNetEnvironment(settings, accessToken, createDraneTiaNetEnvironmentRequest);
        }

        /// <summary>
        /// Returns null when the web service answers 404 or 405 or sends an empty body, so callers
        /// must check for null before using the result.
        /// </summary>
        public DraneTiaWebEnvironment GetDraneTiaWebEnvironment(RequestSettings settings, string accessToken)
        {
            return _draneTiaWebService.GetDraneTiaWebEnvironment(settings, accessToken);
        }

        public NewDraneTiaWebEnvironmentData CreateDraneTiaWebEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaWebEnvironmentRequest createDraneTiaWebEnvironmentRequest)
        {
            return _draneTiaWebService.CreateDraneTiaWebEnvironment(settings, accessToken, createDraneTiaWebEnvironmentRequest);
        }

        /// <summary>
        /// Validation e-mails are sent by the DraneTia Net service, not by the primary contact
        /// service.
        /// </summary>
        public EmailValidationModel SendValidationEmail(RequestSettings settings, string accessToken, EmailValidationRequest emailValidationRequest)
        {
            return _draneTiaNetService.SendValidationEmail(settings, accessToken, emailValidationRequest);
        }
    }
}
