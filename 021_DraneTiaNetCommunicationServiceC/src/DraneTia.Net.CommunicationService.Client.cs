/*
 * Synchronizes companies, users and user groups from DraneTia into DraneTiaNet over HTTP, and
 * reads or updates applications, back office users and push messages there. Each public method
 * checks its arguments and builds an HttpClient from requestSettings.AcsBaseAddress through the
 * inherited _restClientFactory. It then calls private helpers that each send blocking GET, POST,
 * PUT or DELETE requests to av/avnetgateway paths and pass any status other than 200 or 204 to
 * HandleError. The bulk Register methods read the whole remote list page by page, create or update
 * each input item, then delete remote items missing from the input, recording a result per item
 * instead of stopping at the first failure. The single-item Register methods look the item up by
 * key, then create or update it, and let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Communication service client.
    /// </summary>
    public sealed class DraneTiaNetClient : CommunicationServiceClient
    {
        /// <summary>
        /// Creates an instance of the client.
        /// </summary>
        public DraneTiaNetClient()
        {
        }

        /// <summary>
        /// Creates an instance of the client given an injected <see cref="IRestClientFactory"/>.
        /// </summary>
        public DraneTiaNetClient(IRestClientFactory restClientFactory)
            : base(restClientFactory)
        {
        }

        /// <summary>
        /// Test the connection from DraneTia.Net communication service to DraneTia.
        /// </summary>
        /// <param name="acsUrl">The DraneTia communication service client URI.</param>
        /// <returns>An DraneTiaConnectionTestResult object.</returns>
        public DraneTiaConnectionTestResult TestConnectionFromDraneTiaNet(string acsUrl)
        {
            // Only null is rejected here. new Uri then throws UriFormatException for an empty,
            // relative or malformed acsUrl, and that exception reaches the caller unchanged.
            if (acsUrl == null)
                throw new ArgumentNullException(nameof(acsUrl));

            // Unlike the other public methods, this one takes the address directly rather than
            // from RequestSettings, and it does not call NotifyStillBusy itself.
            return TestConnection(_restClientFactory.Create(new Uri(acsUrl)));
        }

        /// <summary>
        /// Register a list of companies in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings to be used when registering the companies.</param>
        /// <param name="companies">List of companies to register.</param>
        /// <returns>Information about the registered companies.</returns>
        public RegisterCompaniesResult RegisterCompanies(RequestSettings requestSettings, CompaniesList companies)
        {
            // Only these two null checks throw to the caller. Every later failure is caught below
            // and reported in the returned result.
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));
            if (companies == null)
                throw new ArgumentNullException(nameof(companies));

            // The result is created before the try so that a failure outside the per-company
            // blocks still returns an object, with ErrorMessage set instead of an exception.
            var result = new RegisterCompaniesResult();
            try
            {
                // A malformed AcsBaseAddress makes new Uri throw here. The outer catch turns that
                // into result.ErrorMessage, and no company is processed.
                var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

                // The remote list is fetched once and is not refreshed while the loops run, so
                // both loops compare against this snapshot. A code repeated in the input is
                // matched against the same snapshot each time.
                var avNetCompanies = GetAllCompaniesFromDraneTiaNet(acsClient);

                // Ensure DraneTiaNet is in sync with DraneTia
                foreach (var company in companies.Companies)
                {
                    try
                    {
                        // Companies are matched by Code only. Example: input codes A and B against
                        // remote B and C. A is created. B is passed to IsCompanyUpdateRequired
                        // with the remote B. Both get IsRegistered, and C is deleted in the second
                        // loop.
                        if (!avNetCompanies.Any(c => c.Code == company.Code))
                        {
                            // The whole input company is posted. NotifyStillBusy is called only
                            // after a write that returned, not for companies that needed no
                            // change.
                            CreateCompanyInDraneTiaNet(acsClient, company);
                            NotifyStillBusy();
                        }
                        else if (IsCompanyUpdateRequired(company, avNetCompanies.Where(c => c.Code == company.Code).First()))
                        {
                            // The PUT body is the whole input company, not only the fields that
                            // differ.
                            UpdateCompanyInDraneTiaNet(acsClient, company);
                            NotifyStillBusy();
                        }
                        // IsRegistered is set whether the company was created, updated or already
                        // matched. This line is reached only when neither call threw.
                        result.CompanyResults.Add(new CompanyResult { CompanyCode = company.Code, IsRegistered = true });
                    }
                    catch (Exception ex)
                    {
                        // A failure on one company is recorded with its exception message, and the
                        // loop moves on, so later companies are still processed.
                        result.CompanyResults.Add(new CompanyResult { CompanyCode = company.Code, ErrorMessage = ex.Message });
                    }
                }

                // Deletion pass: each remote company whose Code is absent from the input is
                // deleted and gets its own result entry. Remote companies that are present in the
                // input get no entry from this loop.
                foreach (var avNetCompany in avNetCompanies)
                {
                    try
                    {
                        if (!companies.Companies.Any(c => c.Code == avNetCompany.Code))
                        {
                            DeleteCompanyInDraneTiaNet(acsClient, avNetCompany);
                            // The IsDeleted entry is added only after the delete helper returns.
                            // If it throws, the catch below records an error entry for the same
                            // code instead.
                            result.CompanyResults.Add(new CompanyResult { CompanyCode = avNetCompany.Code, IsDeleted = true });
                            NotifyStillBusy();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is reported per company, so one company that cannot be
                        // deleted does not stop the others.
                        result.CompanyResults.Add(new CompanyResult { CompanyCode = avNetCompany.Code, ErrorMessage = ex.Message });
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-company try blocks, such as the Uri,
                // the paged fetch in GetAllCompaniesFromDraneTiaNet, or enumerating the input
                // list.
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Register a company in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings to be used when registering the company.</param>
        /// <param name="company">company to register.</param>
        public void RegisterCompany(RequestSettings requestSettings, Company company)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));
            if (company == null)
                throw new ArgumentNullException(nameof(company));

            // There is no try/catch here: any failure from the Uri, the lookup, the create or the
            // update reaches the caller.
            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // One keyed request is made instead of listing every company. A null result means the
            // remote replied 204 or with a blank body, which is treated as "not yet created".
            var avnetCompany = GetCompanyFromDraneTiaNet(acsClient, company.Code);
            if (avnetCompany == null)
            {
                CreateCompanyInDraneTiaNet(acsClient, company);
                NotifyStillBusy();
                return;
            }

            // If the remote copy matches on Description and the sorted user names, no request is
            // sent.
            if (IsCompanyUpdateRequired(company, avnetCompany))
            {
                UpdateCompanyInDraneTiaNet(acsClient, company);
                NotifyStillBusy();
            }

            return;
        }

        /// <summary>
        /// Register a list of users in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the users.</param>
        /// <param name="users">List of users to register.</param>
        /// <returns>Information about the registered users.</returns>
        public RegisterUsersResult RegisterUsers(RequestSettings requestSettings, UsersList users)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));
            if (users == null)
                throw new ArgumentNullException(nameof(users));

            // The structure is the same as RegisterCompanies, but the matching key is
            // DraneTiaUserName and the results go into UserResults.
            var result = new RegisterUsersResult();
            try
            {
                var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

                // The users are read page by page, using the last DraneTiaUserName of each page as
                // the next lastKey.
                var avNetUsers = GetAllUsersFromDraneTiaNet(acsClient);

                // Ensure DraneTiaNet is in sync with DraneTia
                foreach (var user in users.Users)
                {
                    try
                    {
                        // Users are matched by DraneTiaUserName; the update check compares only
                        // full name and email.
                        if (!avNetUsers.Any(u => u.DraneTiaUserName == user.DraneTiaUserName))
                        {
                            CreateUserInDraneTiaNet(acsClient, user);
                            NotifyStillBusy();
                        }
                        else if (IsUserUpdateRequired(user, avNetUsers.Where(u => u.DraneTiaUserName == user.DraneTiaUserName).First()))
                        {
                            UpdateUserInDraneTiaNet(acsClient, user);
                            NotifyStillBusy();
                        }
                        // The user name is recorded for created, updated and unchanged users
                        // alike, as long as no exception was thrown.
                        result.UserResults.Add(new UserResult { UserName = user.DraneTiaUserName, IsRegistered = true });
                    }
                    catch (Exception ex)
                    {
                        // The failure is kept per user, so the remaining users are still
                        // synchronized.
                        result.UserResults.Add(new UserResult { UserName = user.DraneTiaUserName, ErrorMessage = ex.Message });
                    }
                }

                // Deletion pass over the snapshot taken before any creates, so users created above
                // are never deleted here.
                foreach (var avNetuser in avNetUsers)
                {
                    try
                    {
                        // Remote users without a DraneTia user name are never deleted, since they
                        // cannot be matched to an input user.
                        if (!string.IsNullOrEmpty(avNetuser.DraneTiaUserName) &&
                            !users.Users.Any(u => u.DraneTiaUserName == avNetuser.DraneTiaUserName))
                        {
                            // The delete uses only the remote user's DraneTiaUserName, escaped
                            // into the query string.
                            DeleteUserInDraneTiaNet(acsClient, avNetuser);
                            result.UserResults.Add(new UserResult { UserName = avNetuser.DraneTiaUserName, IsDeleted = true });
                            NotifyStillBusy();
                        }
                    }
                    catch (Exception ex)
                    {
                        result.UserResults.Add(new UserResult { UserName = avNetuser.DraneTiaUserName, ErrorMessage = ex.Message });
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures before or around the loops land here, for example an unreachable
                // host during the paged fetch.
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Register a user in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <param name="user">user to register.</param>
        public void RegisterUser(RequestSettings requestSettings, User user)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            // An AcsBaseAddress that is not an absolute URI makes new Uri throw, and that
            // exception reaches the caller.
            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // Uri.EscapeDataString throws ArgumentNullException for a null DraneTiaUserName, so a
            // user without a name fails here before any request is made.
            var avnetUser = GetUserFromDraneTiaNet(acsClient, user.DraneTiaUserName);
            if (avnetUser == null)
            {
                CreateUserInDraneTiaNet(acsClient, user);
                NotifyStillBusy();
                return;
            }

            // When FullName and Email both match, no request is sent and the method returns
            // without calling NotifyStillBusy.
            if (IsUserUpdateRequired(user, avnetUser))
            {
                UpdateUserInDraneTiaNet(acsClient, user);
                NotifyStillBusy();

                return;
            }
        }

        /// <summary>
        /// Register a list of user groups in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings to be used when registering the user groups.</param>
        /// <param name="userGroups">List of user groups to register.</param>
        /// <returns>Information about the registered user groups.</returns>
        public RegisterUserGroupsResult RegisterUserGroups(RequestSettings requestSettings, UserGroupsList userGroups)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));
            if (userGroups == null)
                throw new ArgumentNullException(nameof(userGroups));

            // The structure is the same as RegisterCompanies, keyed by group Name, with results in
            // UserGroupResults.
            var result = new RegisterUserGroupsResult();
            try
            {
                var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

                // The groups are read page by page, with the last Name of each page used as the
                // next lastKey.
                var avNetUserGroups = GetAllUserGroupsFromDraneTiaNet(acsClient);

                // Ensure DraneTiaNet is in sync with DraneTia
                foreach (var userGroup in userGroups.UserGroups)
                {
                    try
                    {
                        // Groups are matched by Name. Example: input groups Sales and Ops against
                        // remote Ops and Old. Sales is created, Ops is compared, and Old is
                        // deleted in the second loop.
                        if (!avNetUserGroups.Any(u => u.Name == userGroup.Name))
                        {
                            CreateUserGroupInDraneTiaNet(acsClient, userGroup);
                            NotifyStillBusy();
                        }
                        else if (IsUserGroupUpdateRequired(userGroup, avNetUserGroups.Where(u => u.Name == userGroup.Name).First()))
                        {
                            UpdateUserGroupInDraneTiaNet(acsClient, userGroup);
                            NotifyStillBusy();
                        }
                        // IsRegistered covers created, updated and unchanged groups alike.
                        result.UserGroupResults.Add(new UserGroupResult { Name = userGroup.Name, IsRegistered = true });
                    }
                    catch (Exception ex)
                    {
                        result.UserGroupResults.Add(new UserGroupResult { Name = userGroup.Name, ErrorMessage = ex.Message });
                    }
                }

                foreach (var avNetUserGroup in avNetUserGroups)
                {
                    try
                    {
                        // Remote groups with a null or empty Name are kept, following the same
                        // rule as the user deletion pass.
                        if (!string.IsNullOrEmpty(avNetUserGroup.Name) &&
                            !userGroups.UserGroups.Any(u => u.Name == avNetUserGroup.Name))
                        {
                            // The delete sends only the group Name, escaped into the query string.
                            DeleteUserGroupInDraneTiaNet(acsClient, avNetUserGroup);
                            result.UserGroupResults.Add(new UserGroupResult { Name = avNetUserGroup.Name, IsDeleted = true });
                            NotifyStillBusy();
                        }
                    }
                    catch (Exception ex)
                    {
                        result.UserGroupResults.Add(new UserGroupResult { Name = avNetUserGroup.Name, ErrorMessage = ex.Message });
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch only sees failures outside the per-group try blocks.
                result.ErrorMessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// Register a user group in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings to be used when registering the user groups.</param>
        /// <param name="userGroup">user group to register.</param>
        public void RegisterUserGroup(RequestSettings requestSettings, UserGroup userGroup)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (userGroup == null)
                throw new ArgumentNullException(nameof(userGroup));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // The group is looked up by name with a single request. A null result, from a 204 or a
            // blank body, leads to a create.
            var avnetUserGroup = GetUserGroupFromDraneTiaNet(acsClient, userGroup.Name);
            if (avnetUserGroup == null)
            {
                CreateUserGroupInDraneTiaNet(acsClient, userGroup);
                NotifyStillBusy();
                return;
            }

            // The comparison covers Name, Description and the ConnectedUsers list, ignoring the
            // order of members.
            if (IsUserGroupUpdateRequired(userGroup, avnetUserGroup))
            {
                UpdateUserGroupInDraneTiaNet(acsClient, userGroup);
                NotifyStillBusy();
                return;
            }
        }

        /// <summary>
        /// Register DraneTia back office users in DraneTia .Net
        /// </summary>
        /// <param name="requestSettings">Request settings to be used when registering the users.</param>
        /// <param name="backOfficeUser">Back office user with the custom role names that he/she should have.</param>
        public void RegisterBackOfficeUser(RequestSettings requestSettings, BackOfficeUser backOfficeUser)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (backOfficeUser == null)
                throw new ArgumentNullException(nameof(backOfficeUser));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // There is no lookup or comparison: the back office user is always sent with a PUT.
            // NotifyStillBusy runs only after the PUT helper returns.
            UpdateBackOfficeUserInDraneTiaNet(acsClient, backOfficeUser);

            NotifyStillBusy();
        }

        /// <summary>
        /// Retrieve the applications registered in DraneTia.Net.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <returns>A list of the applications.</returns>
        public List<Application> RetrieveApplications(RequestSettings requestSettings)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // Every page is gathered before the method returns, so the list holds all
            // applications, not just the first page.
            List<Application> avNetApplications = GetAllApplicationsFromDraneTiaNet(acsClient);

            NotifyStillBusy();

            return avNetApplications;
        }

        /// <summary>
        /// Retrieves the list of applications specified explicitly for an DraneTia user.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <param name="draneTiaUserName">The dranetia user name of the user to get the applications for.</param>
        /// <returns>List of applications specifically connected to the user.</returns>
        public List<Application> RetrieveApplicationsForUser(RequestSettings requestSettings, string draneTiaUserName)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (draneTiaUserName == null)
                throw new ArgumentNullException(nameof(draneTiaUserName));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // Returns only the applications linked directly to the user.
            // RetrieveAllAllowedApplicationsForUser also asks for those granted through user
            // groups.
            List<Application> avNetApplications = GetSpecificallyAllowedApplicationsFromDraneTiaNetUser(acsClient, draneTiaUserName);

            NotifyStillBusy();

            return avNetApplications;
        }

        /// <summary>
        /// Retrieves all the applications the user is allowed to use.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <param name="draneTiaUserName">The dranetia user name of the user to include in api response generation.</param>
        /// <returns>List of applications specifically connected to the user.</returns>
        public List<Application> RetrieveAllAllowedApplicationsForUser(RequestSettings requestSettings, string draneTiaUserName)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (draneTiaUserName == null)
                throw new ArgumentNullException(nameof(draneTiaUserName));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // This is a single request without a lastKey loop. See
            // GetAllAllowedApplicationsFromDraneTiaNetUser.
            List<Application> avNetApplications = GetAllAllowedApplicationsFromDraneTiaNetUser(acsClient, draneTiaUserName);

            NotifyStillBusy();

            return avNetApplications;
        }

        /// <summary>
        /// Retrieve all the applications connected to an DraneTia user group.
        /// </summary>
        /// <param name="requestSettings">Settings for calling the API requests against.</param>
        /// <param name="draneTiaUserGroupName">The name of the user group to retrieve all the applications for.</param>
        /// <returns>List of applications connected to the user group.</returns>
        public List<Application> RetrieveApplicationsForGroup(RequestSettings requestSettings, string draneTiaUserGroupName)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (draneTiaUserGroupName == null)
                throw new ArgumentNullException(nameof(draneTiaUserGroupName));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // The group name is escaped into the userGroupName query parameter, and the pages are
            // followed until HasMoreData is false.
            List<Application> avNetApplications = GetAllApplicationsFromDraneTiaNetUserGroup(acsClient, draneTiaUserGroupName);

            NotifyStillBusy();

            return avNetApplications;
        }

        /// <summary>
        /// Update the user group applications.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when updating the data.</param>
        /// <param name="userGroupApplications">The data to update in DraneTiaNet.</param>
        public void UpdateUserGroupApplications(RequestSettings requestSettings, UserGroupApplications userGroupApplications)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (userGroupApplications == null)
                throw new ArgumentNullException(nameof(userGroupApplications));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // The whole object is sent as JSON in one PUT, with no read-back or comparison. The
            // body is read only when the status is neither 200 nor 204, so that it can be passed
            // to HandleError.
            var response = PutJson(acsClient, "av/avnetgateway/avusergroupapplications", userGroupApplications);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Update the list of applications an DraneTia user should have.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when updating the data.</param>
        /// <param name="userApplications">The data to update in DraneTiaNet.</param>
        public void UpdateUserApplications(RequestSettings requestSettings, UserApplications userApplications)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (userApplications == null)
                throw new ArgumentNullException(nameof(userApplications));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // This is the same path that the application listings read with GET, here written with
            // PUT.
            var response = PutJson(acsClient, "av/avnetgateway/avapplications", userApplications);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Send a push message to all users that are recognized as "online" or who has custom roles in DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when sending the message.</param>
        /// <param name="message">The message to send.</param>
        public void SendPushMessage(RequestSettings requestSettings, PushMessage message)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (message == null)
                throw new ArgumentNullException(nameof(message));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
            // The message is sent in a single POST. Like the other writes, it reads the body only
            // to pass it to HandleError on an unexpected status.
            var response = PostJson(acsClient, "av/avnetgateway/avpushmessage", message);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Register an DraneTia user within DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <param name="user">The data to update in DraneTiaNet.</param>
        public void RegisterNetUser(RequestSettings requestSettings, User user)
        {
            // Delegates to RegisterUser unchanged, so it has the same null checks, lookup and
            // create-or-update behaviour.
            this.RegisterUser(requestSettings, user);
        }

        /// <summary>
        /// Deregister an DraneTia user within DraneTiaNet.
        /// </summary>
        /// <param name="requestSettings">Request settings that will be used when registering the user.</param>
        /// <param name="user">The data to update in DraneTiaNet.</param>
        public void DeregisterUser(RequestSettings requestSettings, User user)
        {
            if (requestSettings == null)
                throw new ArgumentNullException(nameof(requestSettings));

            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var acsClient = _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));

            // Deletes by user name with a single DELETE and no prior lookup. The user name is
            // escaped, so a name such as a&b is sent as a%26b and cannot split the query.
            var response = acsClient.DeleteAsync("av/avnetgateway/avusers?dranetiausername=" + Uri.EscapeDataString(user.DraneTiaUserName)).GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        #region DraneTiaNet services

        /// <summary>
        /// Issues a GET to the version endpoint and deserializes the reply into
        /// DraneTiaConnectionTestResult with the inherited JsonOptions.
        /// </summary>
        private static DraneTiaConnectionTestResult TestConnection(HttpClient acsClient)
        {
            var response = acsClient.GetAsync("av/avnetgateway/avdraneTiaversion").GetAwaiter().GetResult();
            // The body is read before the status check, so the same text serves both HandleError
            // and the deserializer.
            string apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                HandleError(response, apiResponse);
            }

            // A 204 reply has an empty body, which the deserializer rejects, so it returns null.
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                return null;
            }
            return JsonSerializer.Deserialize<DraneTiaConnectionTestResult>(apiResponse, JsonOptions);
        }

        /// <summary>
        /// Fetches one company by code. A 204 or a blank body yields null, which RegisterCompany
        /// treats as "create".
        /// </summary>
        private static Company GetCompanyFromDraneTiaNet(HttpClient acsClient, string companyCode)
        {
            var response = acsClient.GetAsync("av/avnetgateway/avcompanies?code=" + Uri.EscapeDataString(companyCode)).GetAwaiter().GetResult();
            string apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // Any status other than 200 or 204, including other 2xx codes such as 201, is passed
            // to HandleError.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                HandleError(response, apiResponse);
            }

            NotifyStillBusy();

            // Both conditions are checked, so a 200 reply with a blank or whitespace body is also
            // treated as not found.
            if (response.StatusCode == HttpStatusCode.NoContent || string.IsNullOrWhiteSpace(apiResponse))
                return null;

            return JsonSerializer.Deserialize<Company>(apiResponse, JsonOptions);
        }

        /// <summary>
        /// Same pattern as GetCompanyFromDraneTiaNet, with the user name in the DraneTiaUserName
        /// query parameter.
        /// </summary>
        private static User GetUserFromDraneTiaNet(HttpClient acsClient, string draneTiaName)
        {
            var response = acsClient.GetAsync("av/avnetgateway/avusers?DraneTiaUserName=" + Uri.EscapeDataString(draneTiaName)).GetAwaiter().GetResult();
            string apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                HandleError(response, apiResponse);
            }

            NotifyStillBusy();

            if (response.StatusCode == HttpStatusCode.NoContent || string.IsNullOrWhiteSpace(apiResponse))
                return null;

            return JsonSerializer.Deserialize<User>(apiResponse, JsonOptions);
        }

        /// <summary>
        /// Same pattern, with the group name in the draneTiaUserGroupName query parameter.
        /// </summary>
        private static UserGroup GetUserGroupFromDraneTiaNet(HttpClient acsClient, string draneTiaName)
        {
            var response = acsClient.GetAsync("av/avnetgateway/avusergroups?draneTiaUserGroupName=" + Uri.EscapeDataString(draneTiaName)).GetAwaiter().GetResult();
            string apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                HandleError(response, apiResponse);
            }

            NotifyStillBusy();

            if (response.StatusCode == HttpStatusCode.NoContent || string.IsNullOrWhiteSpace(apiResponse))
                return null;

            return JsonSerializer.Deserialize<UserGroup>(apiResponse, JsonOptions);
        }

        /// <summary>
        /// Keyset paging: the first request carries no lastKey, and each later request passes the
        /// Code of the last company on the previous page. Example: the first page returns X and Y
        /// with HasMoreData true, so the next URL is av/avnetgateway/avcompanies?lastKey=Y. The
        /// loop stops after the first page whose HasMoreData is false.
        /// </summary>
        private static List<Company> GetAllCompaniesFromDraneTiaNet(HttpClient acsClient)
        {
            var avnetCompanies = new List<Company>();

            // One AVNet call per page of companies; loop while HasMoreData is true
            string lastKey = null;
            CompaniesPage page;
            do
            {
                // EscapeDataString keeps a key containing reserved characters intact: a key of A&B
                // is sent as lastKey=A%26B rather than splitting into two parameters.
                var url = "av/avnetgateway/avcompanies" + (lastKey != null ? "?lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                // NotifyStillBusy is called once per page, so a long listing calls it repeatedly.
                NotifyStillBusy();

                // Unlike the single-item lookups, this method has no 204 or blank-body branch, so
                // every reply must contain a page object.
                page = JsonSerializer.Deserialize<CompaniesPage>(apiResponse, JsonOptions);
                avnetCompanies.AddRange(page.Companies);

                // The next key is read from the last item only when HasMoreData is true. A final
                // page therefore never has to supply a key.
                lastKey = page.HasMoreData ? page.Companies.Last().Code : null;
            } while (page.HasMoreData);

            return avnetCompanies;
        }

        /// <summary>
        /// Same paging as GetAllCompaniesFromDraneTiaNet, keyed by the DraneTiaUserName of the last
        /// user on each page.
        /// </summary>
        private static List<User> GetAllUsersFromDraneTiaNet(HttpClient acsClient)
        {
            var avnetUsers = new List<User>();

            // One AVNet call per page of users; loop while HasMoreData is true
            string lastKey = null;
            UsersPage page;
            do
            {
                var url = "av/avnetgateway/avusers" + (lastKey != null ? "?lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                NotifyStillBusy();

                page = JsonSerializer.Deserialize<UsersPage>(apiResponse, JsonOptions);
                avnetUsers.AddRange(page.Users);

                lastKey = page.HasMoreData ? page.Users.Last().DraneTiaUserName : null;
            } while (page.HasMoreData);

            return avnetUsers;
        }

        /// <summary>
        /// Same paging, keyed by the Name of the last group on each page.
        /// </summary>
        private static List<UserGroup> GetAllUserGroupsFromDraneTiaNet(HttpClient acsClient)
        {
            var avnetUsers = new List<UserGroup>();

            // One AVNet call per page of userGroups; loop while HasMoreData is true
            string lastKey = null;
            UserGroupsPage page;
            do
            {
                var url = "av/avnetgateway/avusergroups" + (lastKey != null ? "?lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                NotifyStillBusy();

                page = JsonSerializer.Deserialize<UserGroupsPage>(apiResponse, JsonOptions);
                avnetUsers.AddRange(page.UserGroups);

                lastKey = page.HasMoreData ? page.UserGroups.Last().Name : null;
            } while (page.HasMoreData);

            return avnetUsers;
        }

        /// <summary>
        /// Same paging, keyed by the ApiKey of the last application on each page.
        /// </summary>
        private static List<Application> GetAllApplicationsFromDraneTiaNet(HttpClient acsClient)
        {
            var avnetApplications = new List<Application>();

            // One AVNet call per page of applications; loop while HasMoreData is true
            string lastKey = null;
            ApplicationsPage page;
            do
            {
                var url = "av/avnetgateway/avapplications" + (lastKey != null ? "?lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                NotifyStillBusy();

                page = JsonSerializer.Deserialize<ApplicationsPage>(apiResponse, JsonOptions);
                avnetApplications.AddRange(page.Applications);

                lastKey = page.HasMoreData ? page.Applications.Last().ApiKey : null;
            } while (page.HasMoreData);

            return avnetApplications;
        }

        /// <summary>
        /// Same paging as GetAllApplicationsFromDraneTiaNet, filtered by user name.
        /// </summary>
        private static List<Application> GetSpecificallyAllowedApplicationsFromDraneTiaNetUser(HttpClient acsClient, string draneTiaUserName)
        {
            var avnetApplications = new List<Application>();

            // One AVNet call per page of applications; loop while HasMoreData is true
            string lastKey = null;
            ApplicationsPage page;
            do
            {
                // The URL already has a query string here, so lastKey is appended with & rather
                // than ?.
                var url = "av/avnetgateway/avapplications?draneTiaUserName=" + Uri.EscapeDataString(draneTiaUserName) + (lastKey != null ? "&lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                NotifyStillBusy();

                page = JsonSerializer.Deserialize<ApplicationsPage>(apiResponse, JsonOptions);
                avnetApplications.AddRange(page.Applications);

                lastKey = page.HasMoreData ? page.Applications.Last().ApiKey : null;
            } while (page.HasMoreData);

            return avnetApplications;
        }

        /// <summary>
        /// Makes one request with includeApplicationsAllowedThroughUserGroups=true and no lastKey
        /// loop.
        /// </summary>
        private static List<Application> GetAllAllowedApplicationsFromDraneTiaNetUser(HttpClient acsClient, string draneTiaUserName)
        {
            var url = "av/avnetgateway/avapplications?draneTiaUserName=" + Uri.EscapeDataString(draneTiaUserName) + "&includeApplicationsAllowedThroughUserGroups=true";
            var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
            var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                HandleError(response, apiResponse);
            }

            NotifyStillBusy();

            // Only the Applications of this one reply are returned, whatever the page's
            // HasMoreData says.
            return JsonSerializer.Deserialize<ApplicationsPage>(apiResponse, JsonOptions).Applications;
        }

        /// <summary>
        /// Same paging as the other application listings, against the AvUserGroupApplications path
        /// with the group name in userGroupName.
        /// </summary>
        private static List<Application> GetAllApplicationsFromDraneTiaNetUserGroup(HttpClient acsClient, string draneTiaUserGroupName)
        {
            var avnetApplications = new List<Application>();

            // One AVNet call per page of applications; loop while HasMoreData is true
            string lastKey = null;
            ApplicationsPage page;
            do
            {
                // userGroupName already opens the query string, so lastKey is appended with &.
                var url = "av/avnetgateway/AvUserGroupApplications?userGroupName=" + Uri.EscapeDataString(draneTiaUserGroupName) + (lastKey != null ? "&lastKey=" + Uri.EscapeDataString(lastKey) : "");
                var response = acsClient.GetAsync(url).GetAwaiter().GetResult();
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, apiResponse);
                }

                NotifyStillBusy();

                page = JsonSerializer.Deserialize<ApplicationsPage>(apiResponse, JsonOptions);
                avnetApplications.AddRange(page.Applications);

                lastKey = page.HasMoreData ? page.Applications.Last().ApiKey : null;
            } while (page.HasMoreData);

            return avnetApplications;
        }

        /// <summary>
        /// POSTs the whole company as JSON. The response body is read only on a status other than
        /// 200 or 204, and only to hand it to HandleError.
        /// </summary>
        private static void CreateCompanyInDraneTiaNet(HttpClient acsClient, Company company)
        {
            var response = PostJson(acsClient, "av/avnetgateway/avcompanies", company);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// POSTs the whole user. A 201 or any other status besides 200 and 204 goes to HandleError.
        /// </summary>
        private static void CreateUserInDraneTiaNet(HttpClient acsClient, User user)
        {
            var response = PostJson(acsClient, "av/avnetgateway/avusers", user);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// POSTs the whole group, including its ConnectedUsers.
        /// </summary>
        private static void CreateUserGroupInDraneTiaNet(HttpClient acsClient, UserGroup userGroup)
        {
            var response = PostJson(acsClient, "av/avnetgateway/avusergroups", userGroup);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// PUTs the full input company to the same path used for creation. The remote record is
        /// identified by the body rather than the URL.
        /// </summary>
        private static void UpdateCompanyInDraneTiaNet(HttpClient acsClient, Company company)
        {
            var response = PutJson(acsClient, "av/avnetgateway/avcompanies", company);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// PUTs the full input user. The body is identified by its contents, since no key appears
        /// in the URL.
        /// </summary>
        private static void UpdateUserInDraneTiaNet(HttpClient acsClient, User user)
        {
            var response = PutJson(acsClient, "av/avnetgateway/avusers", user);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// PUTs the full input group to the same path used by CreateUserGroupInDraneTiaNet.
        /// </summary>
        private static void UpdateUserGroupInDraneTiaNet(HttpClient acsClient, UserGroup userGroup)
        {
            var response = PutJson(acsClient, "av/avnetgateway/avusergroups", userGroup);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Always a PUT with the whole BackOfficeUser. There is no matching POST helper in this
        /// class.
        /// </summary>
        private static void UpdateBackOfficeUserInDraneTiaNet(HttpClient acsClient, BackOfficeUser backOfficeUser)
        {
            var response = PutJson(acsClient, "av/avnetgateway/avbackofficeuser", backOfficeUser);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Only the Code of the passed company is used, escaped into the code query parameter.
        /// </summary>
        private static void DeleteCompanyInDraneTiaNet(HttpClient acsClient, Company company)
        {
            var response = acsClient.DeleteAsync("av/avnetgateway/avcompanies?code=" + Uri.EscapeDataString(company.Code)).GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Builds the same URL as DeregisterUser, from the remote user's DraneTiaUserName.
        /// </summary>
        private static void DeleteUserInDraneTiaNet(HttpClient acsClient, User user)
        {
            var response = acsClient.DeleteAsync("av/avnetgateway/avusers?dranetiausername=" + Uri.EscapeDataString(user.DraneTiaUserName)).GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Deletes by Name. A null Name would make Uri.EscapeDataString throw
        /// ArgumentNullException, but RegisterUserGroups skips such groups before calling this
        /// method.
        /// </summary>
        private static void DeleteUserGroupInDraneTiaNet(HttpClient acsClient, UserGroup userGroup)
        {
            var response = acsClient.DeleteAsync("av/avnetgateway/avusergroups?name=" + Uri.EscapeDataString(userGroup.Name)).GetAwaiter().GetResult();
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                var apiResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                HandleError(response, apiResponse);
            }
        }

        /// <summary>
        /// Serializes the body with the inherited JsonOptions into a UTF-8 StringContent, which
        /// sends Content-Type application/json; charset=utf-8, then blocks until the response
        /// arrives. GetAwaiter().GetResult() rethrows the original exception, such as
        /// HttpRequestException, not an AggregateException. The callers inspect the status
        /// themselves.
        /// </summary>
        private static HttpResponseMessage PostJson(HttpClient client, string relativeUrl, object body)
        {
            var content = new StringContent(JsonSerializer.Serialize(body, JsonOptions), Encoding.UTF8, "application/json");
            return client.PostAsync(relativeUrl, content).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Same as PostJson but sends PUT. It is shared by the update helpers and the application
        /// and user group writes.
        /// </summary>
        private static HttpResponseMessage PutJson(HttpClient client, string relativeUrl, object body)
        {
            var content = new StringContent(JsonSerializer.Serialize(body, JsonOptions), Encoding.UTF8, "application/json");
            return client.PutAsync(relativeUrl, content).GetAwaiter().GetResult();
        }

        #endregion DraneTiaNet services

        /// <summary>
        /// Returns true when Description differs, or when the two DraneTiaUserNames lists differ
        /// once sorted. Order is ignored but counts are not: [b, a] and [a, b] sort to equal
        /// sequences and need no update, while [a, a] and [a] differ in length and do.
        /// </summary>
        private static bool IsCompanyUpdateRequired(Company avCompany, Company avNetCompany)
        {
            if (avCompany.Description != avNetCompany.Description ||
                !avNetCompany.DraneTiaUserNames.OrderBy(c => c).SequenceEqual(avCompany.DraneTiaUserNames.OrderBy(c => c)))
                return true;

            return false;
        }

        /// <summary>
        /// Uses string ==, which is ordinal and case-sensitive: a FullName of Ann against ann
        /// triggers an update, and null equals only null.
        /// </summary>
        private static bool IsUserUpdateRequired(User avUser, User avNetUser)
        {
            if (avUser.FullName != avNetUser.FullName || avUser.Email != avNetUser.Email)
                return true;

            return false;
        }

        /// <summary>
        /// Compares Name, Description and the sorted ConnectedUsers lists. As with companies,
        /// member order is ignored but duplicate entries count toward the difference.
        /// </summary>
        private static bool IsUserGroupUpdateRequired(UserGroup avUserGroup, UserGroup avNetUserGroup)
        {
            if (avUserGroup.Name != avNetUserGroup.Name ||
                avUserGroup.Description != avNetUserGroup.Description ||
                !avNetUserGroup.ConnectedUsers.OrderBy(c => c).SequenceEqual(avUserGroup.ConnectedUsers.OrderBy(c => c)))
                return true;

            return false;
        }
    }
}
