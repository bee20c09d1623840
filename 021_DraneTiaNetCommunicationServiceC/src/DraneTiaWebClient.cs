/*
 * Calls the gateway routes under av/avwebgateway on the configured service.
 * TestConnectionFromDraneTiaWeb uses the inherited factory and HandleError directly. Every other
 * method checks its arguments, builds a client from RequestSettings through
 * CustomerPortalClientCore, and sends a lower-case anonymous JSON body or a query keyed by the
 * serial number. Failures in those methods surface as CommunicationServiceException, prefixed with
 * an operation description. The read methods turn a JSON null payload into an empty list or false,
 * and reshape the portal records into Company objects or plain user names.
 */
using System;
using System.Net.Http;
using System.Text.Json;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Client for the DraneTia Web gateway endpoints; it reuses the base class's REST client
    /// factory and shares that factory with the customer portal helper.
    /// </summary>
    public sealed class DraneTiaWebClient(IRestClientFactory restClientFactory) : CommunicationServiceClient(restClientFactory)
    {
        /// <summary>
        /// Built from the primary constructor parameter, so it shares the factory instance with the
        /// base class; the parameterless constructor therefore gives both the same
        /// RestClientFactory. A null factory makes construction throw ArgumentNullException.
        /// </summary>
        private readonly CustomerPortalClientCore _customerPortalCore = new CustomerPortalClientCore(restClientFactory);

        public DraneTiaWebClient()
            : this(new RestClientFactory())
        {
        }

        /// <summary>
        /// Takes the URL directly instead of RequestSettings and does not go through
        /// CustomerPortalClientCore. Error messages therefore carry no operation prefix, and
        /// transport exceptions propagate unchanged.
        /// </summary>
        public DraneTiaConnectionTestResult TestConnectionFromDraneTiaWeb(string acsUrl)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }
            var client = _restClientFactory.Create(new Uri(acsUrl));
            var response = client.GetAsync("av/avwebgateway/avdraneTiaversion").GetAwaiter().GetResult();

            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                HandleError(response, content);
            }

			// A 204 response has an empty body, and JsonSerializer.Deserialize throws
			// JsonException on an empty string, so NoContent returns null without parsing.
			if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
			{
				return null;
			}
			return JsonSerializer.Deserialize<DraneTiaConnectionTestResult>(content, JsonOptions);
		}

		/// <summary>
		/// Registers a user in DraneTia Web under the customer's tenant (serialNumber).
		/// </summary>
		public void RegisterWebUser(RequestSettings requestSettings, User user, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }
            // A null or blank Email or DraneTiaUserName is reported against the user parameter,
            // not a property name.
            if (string.IsNullOrWhiteSpace(user.Email))
            {
                throw new ArgumentException("User email cannot be null or whitespace.", nameof(user));
            }
            if (string.IsNullOrWhiteSpace(user.DraneTiaUserName))
            {
                throw new ArgumentException("User DraneTiaUserName cannot be null or whitespace.", nameof(user));
            }

            // FirstName and LastName are optional and go out as JSON null when missing, and
            // FullName is never sent. The serial number travels in the body, not in the route.
            var client = _customerPortalCore.CreateClient(requestSettings);
            _customerPortalCore.PostOrThrow(
                client,
                "av/avwebgateway/users/register",
                new
                {
                    serialNumber = serialNumber,
                    email = user.Email,
                    draneTiaUserName = user.DraneTiaUserName,
                    firstName = user.FirstName,
                    lastName = user.LastName
                },
                "Failed to register user in DraneTia Web.");
        }

        /// <summary>
        /// Registers the backoffice (BOS) login credentials for the tenant identified by serialNumber.
        /// </summary>
        public void RegisterBackOfficeUserInWeb(RequestSettings requestSettings, BackOfficeUser backOfficeUser,
            string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (backOfficeUser == null)
            {
                throw new ArgumentNullException(nameof(backOfficeUser));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }
            if (string.IsNullOrWhiteSpace(backOfficeUser.Name))
            {
                throw new ArgumentException("Backoffice user name cannot be null or whitespace.", nameof(backOfficeUser));
            }
            if (string.IsNullOrWhiteSpace(backOfficeUser.Password))
            {
                throw new ArgumentException("Backoffice user password cannot be null or whitespace.", nameof(backOfficeUser));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            // The serial number is a path segment, so it is escaped: a value such as AB/12 becomes
            // AB%2F12 and stays one segment. The password travels in the JSON body.
            _customerPortalCore.PutOrThrow(
                client,
                $"av/avwebgateway/tenants/{Uri.EscapeDataString(serialNumber)}/bos-credentials",
                new { username = backOfficeUser.Name, password = backOfficeUser.Password },
                "Failed to register backoffice user in DraneTia Web.");
        }

        /// <summary>
        /// Uses the same checks as RegisterWebUser but sends only the serial number, email and user
        /// name, in the body of a DELETE.
        /// </summary>
        public void DeregisterUserInWeb(RequestSettings requestSettings, User user, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }
            if (string.IsNullOrWhiteSpace(user.Email))
            {
                throw new ArgumentException("User email cannot be null or whitespace.", nameof(user));
            }
            if (string.IsNullOrWhiteSpace(user.DraneTiaUserName))
            {
                throw new ArgumentException("User DraneTiaUserName cannot be null or whitespace.", nameof(user));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            _customerPortalCore.DeleteOrThrow(
                client,
                "av/avwebgateway/users/deregister",
                new
                {
                    serialNumber = serialNumber,
                    email = user.Email,
                    draneTiaUserName = user.DraneTiaUserName
                },
                "Failed to deregister user from DraneTia Web.");
        }

        /// <summary>
        /// Sends the full company list for the tenant in one request. Only Code, Description and
        /// DraneTiaUserNames are sent, so IsGo is not transmitted. An empty list is still
        /// posted.
        /// </summary>
        public void SyncCompaniesInWeb(
            RequestSettings requestSettings,
            System.Collections.Generic.List<Company> companies,
            string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (companies == null)
            {
                throw new ArgumentNullException(nameof(companies));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            // Each Company becomes an anonymous object, so the wire names are code, description
            // and draneTiaUserNames. A company whose list was set to null sends null for it, and a
            // null entry in companies throws NullReferenceException during the projection.
            _customerPortalCore.PostOrThrow(
                client,
                "av/avwebgateway/companies/sync",
                new
                {
                    serialNumber = serialNumber,
                    companies = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(companies, c => new
                    {
                        code = c.Code,
                        description = c.Description,
                        draneTiaUserNames = c.DraneTiaUserNames
                    }))
                },
                "Failed to sync companies in DraneTia Web.");
        }

        /// <summary>
        /// This overload checks only companiesList itself and leaves the remaining argument checks
        /// to the List overload.
        /// </summary>
        public void SyncCompaniesInWeb(
            RequestSettings requestSettings,
            CompaniesList companiesList,
            string serialNumber)
        {
            if (companiesList == null)
            {
                throw new ArgumentNullException(nameof(companiesList));
            }

            // ToList copies the IList into the List<Company> that the other overload expects.
            SyncCompaniesInWeb(requestSettings, System.Linq.Enumerable.ToList(companiesList.Companies), serialNumber);
        }

        /// <summary>
        /// Gets the companies registered in DraneTia Web (portal) for the given customer (serialNumber).
        /// </summary>
        public System.Collections.Generic.List<Company> GetCompaniesFromWeb(RequestSettings requestSettings, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            // Here the serial number goes in the query string rather than the route, escaped the
            // same way.
            var webCompanies = _customerPortalCore.GetOrThrow<System.Collections.Generic.List<RegisteredWebCompany>>(
                client,
                $"av/avwebgateway/companies?serialNumber={Uri.EscapeDataString(serialNumber)}",
                "Failed to get companies from DraneTia Web.");

            // A JSON null response yields null, which becomes an empty list so callers can
            // enumerate without a null check.
            if (webCompanies == null)
            {
                return new System.Collections.Generic.List<Company>();
            }

            // Only Code and Description come back from the portal; DraneTiaUserNames stays the
            // empty list that the Company constructor creates.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(webCompanies, wc => new Company
            {
                Code = wc.Code,
                Description = wc.Description
            }));
        }

        /// <summary>
        /// Checks whether the tenant identified by serialNumber has backoffice (BOS) credentials registered in DraneTia Web.
        /// </summary>
        public bool HasBosCredentialsInWeb(RequestSettings requestSettings, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            var status = _customerPortalCore.GetOrThrow<RegisteredWebBosStatus>(
                client,
                $"av/avwebgateway/tenants/{Uri.EscapeDataString(serialNumber)}/bos-status",
                "Failed to get BOS status from DraneTia Web.");
            // A null status, which comes from a JSON null body, counts as no credentials.
            return status != null && status.HasBosCredentials;
        }

        /// <summary>
        /// Gets the users registered in DraneTia Web (portal) for the given customer (serialNumber).
        /// </summary>
        public System.Collections.Generic.List<string> GetRegisteredUsersInWeb(RequestSettings requestSettings, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            var users = _customerPortalCore.GetOrThrow<System.Collections.Generic.List<RegisteredWebUser>>(
                client,
                $"av/avwebgateway/users?serialNumber={Uri.EscapeDataString(serialNumber)}",
                "Failed to get registered users from DraneTia Web.");

            if (users == null)
            {
                return new System.Collections.Generic.List<string>();
            }

            // Keeps only the user names, in the order received; an entry without a name yields a
            // null element.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(users, u => u.DraneTiaUserName));
        }

        /// <summary>
        /// Gets the users registered in DraneTia Web for the given customer (serialNumber),
        /// including their e-mail addresses.
        /// </summary>
        public System.Collections.Generic.List<RegisteredWebUser> GetRegisteredUsersInWebFull(
            RequestSettings requestSettings, string serialNumber)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be null or whitespace.", nameof(serialNumber));
            }

            var client = _customerPortalCore.CreateClient(requestSettings);
            var users = _customerPortalCore.GetOrThrow<System.Collections.Generic.List<RegisteredWebUser>>(
                client,
                $"av/avwebgateway/users?serialNumber={Uri.EscapeDataString(serialNumber)}",
                "Failed to get registered users from DraneTia Web.");

            // Sends the same request as GetRegisteredUsersInWeb but returns the full records with
            // EmailAddress, or an empty list for a JSON null body.
            return users ?? new System.Collections.Generic.List<RegisteredWebUser>();
        }
    }
}
