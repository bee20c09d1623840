using System;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using DraneTia.Net.CommunicationService.Client;
using Stubs.DraneTiaGateway;
using Xunit;

namespace CommunicationClient.Tests
{
    public sealed class GatewayClientTests : IDisposable
    {
        private readonly GatewayServer _gateway;
        private readonly RequestSettings _settings;

        public GatewayClientTests()
        {
            // PageSize 2 makes four companies span two pages, so the sync has to read every page.
            _gateway = new GatewayServer(TestPorts.FreePort()) { PageSize = 2 };
            _gateway.Start();
            _settings = new RequestSettings { AcsBaseAddress = _gateway.Url };
        }

        public void Dispose() => _gateway.Dispose();

        private static Company Company(string code, string description, params string[] users)
        {
            var company = new Company { Code = code, Description = description };
            foreach (var user in users) company.AddDraneTiaUserName(user);
            return company;
        }

        [Fact]
        public void CompaniesAreCreatedUpdatedAndDeletedAcrossPages()
        {
            var client = new DraneTiaNetClient();
            var first = new CompaniesList();
            foreach (var code in new[] { "A", "B", "C", "D" }) first.AddCompany(Company(code, "Bedrijf " + code, "jan"));
            // The first call creates all four companies.
            Assert.True(client.RegisterCompanies(_settings, first).DraneTiaCompanyResults.Cast<CompanyResult>().All(r => r.IsRegistered));

            var second = new CompaniesList();
            second.AddCompany(Company("A", "Bedrijf A"));           // unchanged
            second.AddCompany(Company("C", "Nieuwe naam", "jan"));  // updated
            second.AddCompany(Company("E", "Bedrijf E", "piet"));   // created
            // The list replaces what the gateway holds: codes not in it are deleted (B, D),
            // existing ones updated, new ones created.
            var results = client.RegisterCompanies(_settings, second).DraneTiaCompanyResults.Cast<CompanyResult>().ToList();

            Assert.Null(results.FirstOrDefault(r => r.ErrorMessage != null));
            Assert.Equal(new[] { "B", "D" }, results.Where(r => r.IsDeleted).Select(r => r.CompanyCode));
            Assert.Equal(new[] { "A", "C", "E" }, _gateway.Companies.Keys);
            Assert.Equal("Nieuwe naam", (string)_gateway.Companies["C"]["Description"]);
            // A is sent without user names, so its user list on the gateway is emptied.
            Assert.Empty(_gateway.Companies["A"]["DraneTiaUserNames"].AsArray());

            // A second RegisterCompany with the same code updates the company rather than adding
            // another.
            client.RegisterCompany(_settings, Company("F", "Bedrijf F"));
            client.RegisterCompany(_settings, Company("F", "Bedrijf F2"));
            Assert.Equal("Bedrijf F2", (string)_gateway.Companies["F"]["Description"]);
        }

        [Fact]
        public void UsersAndUserGroupsAreSynchronised()
        {
            var client = new DraneTiaNetClient();
            var users = new UsersList();
            foreach (var name in new[] { "an", "bo", "cor" }) users.AddUser(new User { DraneTiaUserName = name, FullName = name.ToUpper(), Email = name + "@example.org" });
            client.RegisterUsers(_settings, users);
            // Resending the list without bo deletes bo, and the changed email of an is stored.
            users.Users.RemoveAt(1);
            users.Users[0].Email = "an@example.com";
            var userResults = client.RegisterUsers(_settings, users).DraneTiaUserResults.Cast<UserResult>().ToList();
            Assert.Equal("bo", userResults.Single(r => r.IsDeleted).UserName);
            Assert.Equal("an@example.com", (string)_gateway.Users["an"]["Email"]);

            client.RegisterUser(_settings, new User { DraneTiaUserName = "dirk", FullName = "Dirk" });
            // Deregistering takes out only cor, leaving an and dirk.
            client.DeregisterUser(_settings, new User { DraneTiaUserName = "cor" });
            Assert.Equal(new[] { "an", "dirk" }, _gateway.Users.Keys);

            var groups = new UserGroupsList();
            var admins = new UserGroup { Name = "beheer", Description = "Beheer" };
            admins.AddConnectedUser("an");
            groups.AddUserGroup(admins);
            groups.AddUserGroup(new UserGroup { Name = "gasten" });
            client.RegisterUserGroups(_settings, groups);
            admins.AddConnectedUser("dirk");
            // Groups follow the same rule: gasten is deleted, and beheer now has two connected
            // users.
            groups.UserGroups.RemoveAt(1);
            var groupResults = client.RegisterUserGroups(_settings, groups).DraneTiaUserGroupResults.Cast<UserGroupResult>().ToList();
            Assert.Equal("gasten", groupResults.Single(r => r.IsDeleted).Name);
            Assert.Equal(2, _gateway.UserGroups["beheer"]["ConnectedUsers"].AsArray().Count);

            // The back office user is stored as a single object, not a list.
            client.RegisterBackOfficeUser(_settings, new BackOfficeUser { Name = "bos", Password = "geheim" });
            Assert.Equal("bos", (string)_gateway.BackOfficeUser["Name"]);
        }

        [Fact]
        public void ApplicationRightsAreReadPerUserAndGroup()
        {
            foreach (var key in new[] { "k1", "k2", "k3" })
                _gateway.Applications[key] = new JsonObject { ["ApiKey"] = key, ["Name"] = "App " + key };
            var client = new DraneTiaNetClient();
            client.RegisterUser(_settings, new User { DraneTiaUserName = "an" });
            var group = new UserGroup { Name = "beheer" };
            group.AddConnectedUser("an");
            client.RegisterUserGroup(_settings, group);

            Assert.Equal(3, client.RetrieveApplications(_settings).Count);
            var own = new UserApplications { DraneTiaUserName = "an" };
            own.AddApiKey("k1");
            client.UpdateUserApplications(_settings, own);
            var granted = new UserGroupApplications { UserGroupName = "beheer" };
            granted.AddApiKey("k3");
            client.UpdateUserGroupApplications(_settings, granted);

            Assert.Equal(new[] { "k1" }, client.RetrieveApplicationsForUser(_settings, "an").Select(a => a.ApiKey));
            Assert.Equal(new[] { "k3" }, client.RetrieveApplicationsForGroup(_settings, "beheer").Select(a => a.ApiKey));
            // The allowed set joins the user's own keys and the keys of the user's groups: k1 then
            // k3.
            Assert.Equal(new[] { "k1", "k3" }, client.RetrieveAllAllowedApplicationsForUser(_settings, "an").Select(a => a.ApiKey));

            client.SendPushMessage(_settings, new PushMessage { Email = "an@example.org", Title = "Saldo", Amount = 12.5 });
            Assert.Equal(12.5, (double)_gateway.PushMessages.Single()["Amount"]);
            // The connection test returns a task, so Result waits for it.
            Assert.StartsWith("Connected", client.TestConnectionFromDraneTiaNet(_gateway.Url).Result);
        }

        [Fact]
        public void GatewayErrorsBecomeCommunicationServiceExceptions()
        {
            var client = new DraneTiaNetClient();
            var unknown = new UserApplications { DraneTiaUserName = "niemand" };
            var e = Assert.Throws<CommunicationServiceException>(() => client.UpdateUserApplications(_settings, unknown));
            // The message reads "status - code: text"; the web client puts its own sentence before
            // it.
            Assert.Equal("NotFound - NotFound: niemand does not exist.", e.Message);

            var web = new DraneTiaWebClient();
            var w = Assert.Throws<CommunicationServiceException>(() =>
                web.DeregisterUserInWeb(_settings, new User { DraneTiaUserName = "x", Email = "x@example.org" }, "S1"));
            Assert.Equal("Failed to deregister user from DraneTia Web. NotFound - UserNotFound: User x is not registered.", w.Message);

            // With nothing listening, RegisterCompanies returns an ErrorMessage instead of
            // throwing.
            var result = client.RegisterCompanies(new RequestSettings { AcsBaseAddress = "http://127.0.0.1:" + TestPorts.FreePort() + "/" }, new CompaniesList());
            Assert.NotNull(result.ErrorMessage);
            // A blank base address is refused with ArgumentException before any request.
            Assert.Throws<ArgumentException>(() => web.GetCompaniesFromWeb(new RequestSettings { AcsBaseAddress = " " }, "S1"));
        }

        [Fact]
        public void WebGatewayKeepsUsersCompaniesAndBosCredentialsPerSerialNumber()
        {
            var web = new DraneTiaWebClient();
            Assert.StartsWith("Connected", web.TestConnectionFromDraneTiaWeb(_gateway.Url).Result);
            web.RegisterWebUser(_settings, new User { DraneTiaUserName = "an", Email = "an@example.org" }, "S1");
            web.RegisterWebUser(_settings, new User { DraneTiaUserName = "bo", Email = "bo@example.org" }, "S1");
            web.DeregisterUserInWeb(_settings, new User { DraneTiaUserName = "bo", Email = "bo@example.org" }, "S1");
            Assert.Equal(new[] { "an" }, web.GetRegisteredUsersInWeb(_settings, "S1"));
            Assert.Equal("an@example.org", web.GetRegisteredUsersInWebFull(_settings, "S1").Single().EmailAddress);
            // Users are kept per serial number, so S2 sees none of S1's.
            Assert.Empty(web.GetRegisteredUsersInWeb(_settings, "S2"));

            Assert.False(web.HasBosCredentialsInWeb(_settings, "S1"));
            web.RegisterBackOfficeUserInWeb(_settings, new BackOfficeUser { Name = "bos", Password = "geheim" }, "S1");
            Assert.True(web.HasBosCredentialsInWeb(_settings, "S1"));

            var companies = new CompaniesList();
            companies.AddCompany(Company("A", "Bedrijf A", "an"));
            web.SyncCompaniesInWeb(_settings, companies, "S1");
            var read = web.GetCompaniesFromWeb(_settings, "S1").Single();
            Assert.Equal("Bedrijf A", read.Description);
            // The company was synced with user an but reads back with no user names.
            Assert.Empty(read.DraneTiaUserNames);
        }
    }
}
