// Stand-in for the e-banking server that 004's REST clients call, a server these machines lack. It
// listens on 127.0.0.1 only, at the port the caller sets, serves the api/v1 routes (and the v2
// batch status) the clients use, keeps what it is sent (licenses, shared installations, webhooks,
// pre-registrations, bank orders, ...) in an EBankingState and answers from it, with the error
// answers the clients map: 400 with ErrorData, 401, 403, 404 and 500. License activation
// (registrations, Brisavio registrations) is a license server's work: it always refuses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using BlockedStatus = DraneTia.EBanking.Core.Registration.BlockedStatus;
using DraneTia.EBanking.Core.Transactions;
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.Reports;
using Newtonsoft.Json;

namespace Stubs.EBankingServer
{
    public sealed class EBankingServer : IDisposable
    {
        private sealed class Refusal : Exception
        {
            public Refusal(HttpStatusCode status, ErrorNumber number, string message) : base(message) { Status = status; Number = number; }
            public HttpStatusCode Status { get; }
            public ErrorNumber Number { get; }
        }

        private sealed class Call
        {
            public string Method;
            public string[] Parts;
            public NameValueCollection Query;
            public string Body;
            public T Read<T>() => JsonConvert.DeserializeObject<T>(Body) ?? throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "A body is required.");
            public string this[string name] => Query[name];
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<(string Method, Regex Path, Func<Call, object> Handle)> _routes = new List<(string, Regex, Func<Call, object>)>();

        public EBankingServer(int port)
        {
            BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
            _listener.Prefixes.Add(BaseAddress.ToString());
            // The group of the Galbemex-apps routes is the one path segment that ends in "applications".
            const string apps = "api/v1/[a-z]+applications";

            Route("GET", "api/v1/accounts", c => AccountsOf(c["license"]));
            Route("POST", "api/v1/payments", c => Submit(c.Read<BatchedPaymentOrderRequest>()));
            Route("POST", "api/v1/directdebits", c => Submit(c.Read<BatchedDirectDebitRequest>()));
            Route("GET", "api/v2/payments", c => { AccountsOf(c["license"]); return Found(State.BatchStatus, c["batchIdentifier"] ?? ""); });
            Route("GET", "api/v1/accounts/([^/]+)/transactions", Transactions);
            Route("GET", "api/v1/accounts/([^/]+)/transactions/([^/]+)", c =>
            {
                Account(c["license"], c.Parts[0]);
                var id = TransactionIdentifier.Parse(c.Parts[1]);
                return State.Transactions.FirstOrDefault(t => t.TransactionIdentifier == id) ?? throw NotFound(c.Parts[1]);
            });
            Route("GET", "api/v1/bankstatements", c => Account(c["license"], c["accountNumber"]) == null ? null
                : State.Statements.Where(s => s.BankStatementIdentifier.AccountNumber == c["accountNumber"] && s.StatementDate >= Date(c["fromDate"]) && s.StatementDate <= Date(c["toDate"]))
                    .Select(s => s.BankStatementIdentifier).ToList());
            Route("GET", "api/v1/bankstatements/([^/]+)", Statement);
            Route("GET", "api/v1/reports", c =>
            {
                AccountsOf(c["license"]);
                var active = State.ActiveAccounts.TryGetValue(c["license"], out var list) ? list : new List<ActiveBankAccountsReportElement>();
                return Page(active.Where(a => a.StartDate <= Date(c["referenceDate"])), a => a.BankAccountNumber, c["startAfterKey"], State.PageSize);
            });

            Route("POST", "api/v1/backoffice/licenses", c => Lock(State.LicenseLocks));
            Route("PUT", "api/v1/backoffice/licenses", c => { var r = c.Read<UpdateLicensesRequest>(); Replace(State.Licenses, r.Licenses, State.LicenseLocks, r.LicensesUpdateId); return null; });
            Route("DELETE", "api/v1/backoffice/licenses", c => Unlock(State.LicenseLocks, c["licensesUpdateId"]));
            Route("POST", "api/v1/backoffice/sharedinstallations?", c => Lock(State.SharedInstallationLocks));
            Route("PUT", "api/v1/backoffice/sharedinstallations?", c => { var r = c.Read<UpdateSharedInstallationRequest>(); Replace(State.SharedInstallations, r.SharedInstallations, State.SharedInstallationLocks, r.UpdateId); return null; });
            Route("DELETE", "api/v1/backoffice/sharedinstallations?", c => Unlock(State.SharedInstallationLocks, c["updateId"]));
            Route("GET", "api/v1/backoffice/accounts", c => Registrations(c, null));
            Route("GET", "api/v1/backoffice/accounts/([^/]+)", c => State.AccountRegistrations.Where(r => r.BankAccountNumber == c.Parts[0]).Select(Details).ToList());
            Route("GET", "api/v1/backoffice/accounts/([^/]+)/transaction", c => State.Statements.Where(s => s.BankStatementIdentifier.AccountNumber == c.Parts[0])
                .OrderByDescending(s => s.StatementDate)
                .Select(s => new BankStatementSummary { BankAccountNumber = c.Parts[0], StatementNumber = s.BankStatementIdentifier.ReferenceNumber, Date = s.StatementDate })
                .FirstOrDefault() ?? throw NotFound(c.Parts[0]));

            Route("POST", "api/v1/melsalix/licenses", c => Lock(State.MelsalixLocks));
            Route("PUT", "api/v1/melsalix/licenses", c => { var r = c.Read<UpdateLicensesRequest>(); Replace(State.MelsalixLicenses, r.Licenses, State.MelsalixLocks, r.LicensesUpdateId); return null; });
            Route("DELETE", "api/v1/melsalix/licenses", c => Unlock(State.MelsalixLocks, c["licensesUpdateId"]));
            Route("GET", "api/v1/melsalix/accounts", c => Registrations(c, null, State.MelsalixLicenses));

            Route("POST", "api/v1/registrations", c => throw Refused(c.Read<LicenseActivationRequest>().License));
            Route("POST", "api/v1/brisavio/registrations", c => throw Refused(c.Read<BrisavioLicenseActivationRequest>().License));
            Route("POST", "api/v1/brisavio/licenses", c => { var l = c.Read<LicenseDto>(); State.BrisavioLicenses[Required(l.LicenseKey)] = l; return null; });
            Route("DELETE", "api/v1/brisavio/licenses", c => State.BrisavioLicenses.Remove(c["license"] ?? "") ? null : throw NotFound(c["license"]));
            Route("GET", "api/v1/brisavio/licenses", c => Found(State.BrisavioLicenses, c["license"] ?? ""));
            Route("GET", "api/v1/brisavio/accounts", c => Registrations(c, null, State.BrisavioLicenses));
            Route("GET", "api/v1/brisavio/licenses/([^/]+)/accounts", c => Registrations(c, c.Parts[0], State.BrisavioLicenses));

            Route("GET", apps + "/application", c => State.Application);
            Route("PATCH", apps + "/application", c => Patch(c.Read<PatchUpdateRow[]>()));
            Route("POST", apps + "/licenses", c => { var l = c.Read<ExternalLicense>(); State.ExternalLicenses[Required(l.LicenseKey)] = l; return null; });
            Route("DELETE", apps + "/licenses", c => State.ExternalLicenses.Remove(c["license"] ?? "") ? null : throw NotFound(c["license"]));
            Route("GET", apps + "/licenses", c => ExternalDetails(Found(State.ExternalLicenses, c["license"] ?? "")));
            Route("GET", apps + "/accounts", c => ChangedRegistrations(c, null));
            Route("GET", apps + "/licenses/([^/]+)/accounts", c => ChangedRegistrations(c, c.Parts[0]));
            Route("GET", apps + "/psd2registrations", c => Page(State.Psd2Registrations.Where(r => c["license"] == null || r.License == c["license"]),
                r => r.RegistrationId.ToString(), c["startAfterKey"], Size(c)));
            Route("GET", apps + "/webhooks", c => State.Webhooks);
            Route("POST", apps + "/webhooks", c =>
            {
                var request = c.Read<WebhookCreateRequest>();
                var webhook = new WebhookDto { Id = Guid.NewGuid(), WebhookType = request.WebhookType, Url = Required(request.Url) };
                State.Webhooks.Add(webhook);
                return new WebhookCreateResponse { Id = webhook.Id, Secret = NewSecret(webhook.Id) };
            });
            Route("DELETE", apps + "/webhooks", c => State.Webhooks.RemoveAll(w => w.Id.ToString() == c["id"]) > 0 && State.WebhookSecrets.Remove(Guid.Parse(c["id"])) ? null : throw NotFound(c["id"]));
            Route("POST", apps + "/webhooks/([^/]+)/secret/rotate", c => State.Webhooks.Any(w => w.Id.ToString() == c.Parts[0])
                ? new WebhookSecretResponse { Secret = NewSecret(Guid.Parse(c.Parts[0])) } : throw NotFound(c.Parts[0]));
            Route("POST", apps + "/preregistrations", c => PreRegister(c.Read<PreRegistrationData>()));
            Route("POST", "api/v1/preregistrations", c => PreRegister(c.Read<PreRegistrationData>()));

            Route("GET", "api/v1/clients", c => Page(ClientsOf(c["licenseCode"]), r => r.RegistrationId.ToString(), c["startAfterKey"] == Guid.Empty.ToString() ? null : c["startAfterKey"], State.PageSize));
            Route("GET", "api/v1/clients/([^/]+)/accounts", c =>
            {
                var registration = ClientsOf(c["licenseCode"]).FirstOrDefault(r => r.RegistrationId.ToString() == c.Parts[0]) ?? throw NotFound(c.Parts[0]);
                return State.AccountRegistrations.Where(r => r.RegistrationId == registration.RegistrationId).ToList();
            });
            Route("PUT", "api/v1/clients", c =>
            {
                var block = c.Read<BlockClientRequest>();
                (ClientsOf(block.License).FirstOrDefault(r => r.RegistrationId == block.RegistrationId) ?? throw NotFound(block.RegistrationId.ToString())).BlockedStatus = BlockedStatus.Blocked;
                foreach (var account in State.AccountRegistrations.Where(r => r.RegistrationId == block.RegistrationId))
                    account.ActivationStatus = ActivationStatus.Blocked;
                return null;
            });
        }

        public Uri BaseAddress { get; }

        public EBankingState State { get; set; } = new EBankingState();

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose() => _listener.Close();

        private void Route(string method, string path, Func<Call, object> handle) =>
            _routes.Add((method, new Regex("^/" + path + "$", RegexOptions.IgnoreCase), handle));

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpStatusCode status = HttpStatusCode.OK;
            object result;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                result = Handle(context.Request.HttpMethod, context.Request.Url, body);
            }
            catch (Refusal refusal)
            {
                status = refusal.Status;
                result = new ErrorData { Number = refusal.Number, Message = refusal.Message };
            }
            catch (Exception ex) when (ex is FormatException || ex is JsonException)
            {
                status = HttpStatusCode.BadRequest;
                result = new ErrorData { Number = ErrorNumber.InvalidRequest, Message = ex.Message };
            }
            catch (Exception ex)
            {
                status = HttpStatusCode.InternalServerError;
                result = new ErrorData { Number = ErrorNumber.InternalServerError, Message = ex.Message };
            }
            var bytes = Encoding.UTF8.GetBytes(result == null ? "" : JsonConvert.SerializeObject(result));
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Handle(string method, Uri url, string body)
        {
            if (State.Outage)
                throw new Refusal(HttpStatusCode.InternalServerError, ErrorNumber.InternalServerError, "The e-banking store is unavailable.");
            bool pathKnown = false;
            foreach (var route in _routes)
            {
                var match = route.Path.Match(url.AbsolutePath);
                if (!match.Success)
                    continue;
                pathKnown = true;
                if (!string.Equals(route.Method, method, StringComparison.OrdinalIgnoreCase))
                    continue;
                var call = new Call
                {
                    Method = method,
                    Parts = match.Groups.Cast<Group>().Skip(1).Select(g => HttpUtility.UrlDecode(g.Value)).ToArray(),
                    Query = HttpUtility.ParseQueryString(url.Query),
                    Body = body,
                };
                lock (State)
                    return route.Handle(call);
            }
            throw pathKnown ? new Refusal(HttpStatusCode.MethodNotAllowed, ErrorNumber.InvalidRequest, method + " is not served here.") : NotFound(url.AbsolutePath);
        }

        private static Refusal NotFound(string what) => new Refusal(HttpStatusCode.NotFound, ErrorNumber.Unknown, "'" + what + "' was not found.");

        private static Refusal Refused(string license) =>
            new Refusal(HttpStatusCode.Forbidden, ErrorNumber.Forbidden, "License '" + license + "' can't be activated: activation is refused here.");

        private static string Required(string value) =>
            string.IsNullOrEmpty(value) ? throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "A required value is missing.") : value;

        private static T Found<T>(Dictionary<string, T> items, string key) => items.TryGetValue(key, out var item) ? item : throw NotFound(key);

        // Dates come in the round-trip format; a '+' of an offset arrives as a space in a query.
        private static DateTime Date(string value) =>
            DateTime.Parse(Required(value).Replace(' ', '+'), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);

        private static int Size(Call call) => int.Parse(call["blockSize"] ?? "100", CultureInfo.InvariantCulture);

        private static List<T> Page<T>(IEnumerable<T> items, Func<T, string> key, string startAfterKey, int size) =>
            items.OrderBy(key, StringComparer.Ordinal).Where(i => string.IsNullOrEmpty(startAfterKey) || string.CompareOrdinal(key(i), startAfterKey) > 0).Take(size).ToList();

        private List<BankAccountOptions> AccountsOf(string license)
        {
            if (string.IsNullOrEmpty(license))
                throw new Refusal(HttpStatusCode.Unauthorized, ErrorNumber.Unknown, "No license.");
            return State.Accounts.TryGetValue(license, out var accounts) ? accounts
                : throw new Refusal(HttpStatusCode.Forbidden, ErrorNumber.Forbidden, "License '" + license + "' is not authorized.");
        }

        private BankAccountOptions Account(string license, string accountNumber) =>
            AccountsOf(license).FirstOrDefault(a => a.AccountNumber == accountNumber) ?? throw NotFound(accountNumber);

        private List<RegistrationDto> ClientsOf(string license)
        {
            AccountsOf(license);
            return State.Registrations.TryGetValue(license, out var registrations) ? registrations : new List<RegistrationDto>();
        }

        private object Submit(BatchedPaymentOrderRequest request) =>
            Submit(request.License, request.Accountholder, request.BatchedPaymentOrder, request.BatchedPaymentOrder?.Batches.Select(b => (b.BatchId, b.Lines.Cast<BankOrderLine>())), a => a.CanSubmitPayments);

        private object Submit(BatchedDirectDebitRequest request) =>
            Submit(request.License, request.Accountholder, request.BatchedDirectDebit, request.BatchedDirectDebit?.Batches.Select(b => (b.BatchId, b.Lines.Cast<BankOrderLine>())), a => a.CanSubmitDirectDebit);

        private object Submit(string license, Accountholder accountholder, BankOrder order, IEnumerable<(string BatchId, IEnumerable<BankOrderLine> Lines)> batches, Func<BankAccountOptions, bool> mayDo)
        {
            if (accountholder == null || order == null)
                throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "An accountholder and an order are required.");
            var account = AccountsOf(license).FirstOrDefault(a => a.AccountNumber == accountholder.BankAccountNumber)
                ?? throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.BankOrderValidationError, "Account '" + accountholder.BankAccountNumber + "' is not registered for the license.");
            if (!mayDo(account))
                throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.RepresentativeSigningPermissionsError, "No permission to sign orders for account '" + account.AccountNumber + "'.");
            var list = batches.ToList();
            foreach (var (batchId, lines) in list)
            {
                if (string.IsNullOrEmpty(batchId) || State.BatchStatus.ContainsKey(batchId) || list.Count(b => b.BatchId == batchId) > 1)
                    throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.BankOrderValidationError, "Batch '" + batchId + "' already exists or has no id.");
                var party = new[] { accountholder.Name }.Concat(lines.Select(l => l.CounterpartyName)).FirstOrDefault(n => State.SanctionedNames.Contains(n, StringComparer.OrdinalIgnoreCase));
                if (party != null)
                    throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.PepOrSanctionFoundError, "'" + party + "' is on a PEP or sanction list.");
            }
            State.BankOrders.Add(order);
            foreach (var (batchId, _) in list)
                State.BatchStatus[batchId] = new BankOrderStatusData { BatchIdentifier = batchId, Status = BankOrderStatus.Received };
            return null;
        }

        private object Transactions(Call call)
        {
            Account(call["license"], call.Parts[0]);
            var lastKey = string.IsNullOrEmpty(call["lastKey"]) ? null : TransactionIdentifier.Parse(call["lastKey"]);
            var transactions = State.Transactions.Where(t => t.BankAccountNumber == call.Parts[0])
                .Where(t => string.IsNullOrEmpty(call["fromDate"]) || t.TransactionDate >= Date(call["fromDate"]))
                .Where(t => string.IsNullOrEmpty(call["toDate"]) || t.TransactionDate <= Date(call["toDate"]))
                .OrderBy(t => t.TransactionIdentifier.Year).ThenBy(t => t.TransactionIdentifier.ReferenceNumber)
                .SkipWhile(t => lastKey != null && (t.TransactionIdentifier.Year < lastKey.Year || t.TransactionIdentifier.Year == lastKey.Year && t.TransactionIdentifier.ReferenceNumber <= lastKey.ReferenceNumber));
            return new DraneTia.EBanking.RestApi.v1.Contracts.Transactions.TransactionsPage { Transactions = transactions.Take(State.PageSize).ToList() };
        }

        private object Statement(Call call)
        {
            var parts = call.Parts[0].Split(' ', '-');
            if (parts.Length != 3)
                throw new FormatException("'" + call.Parts[0] + "' is no statement identifier.");
            Account(call["license"], parts[0]);
            var identifier = new BankStatementIdentifier { AccountNumber = parts[0], Year = int.Parse(parts[1], CultureInfo.InvariantCulture), ReferenceNumber = int.Parse(parts[2], CultureInfo.InvariantCulture) };
            // A statement that doesn't exist comes back without lines.
            return State.Statements.FirstOrDefault(s => s.BankStatementIdentifier == identifier) ?? new BankStatement { BankStatementIdentifier = identifier, Lines = null };
        }

        private Guid Lock(HashSet<Guid> locks)
        {
            var id = Guid.NewGuid();
            locks.Add(id);
            return id;
        }

        private static object Unlock(HashSet<Guid> locks, string id) =>
            Guid.TryParse(id, out var guid) && locks.Remove(guid) ? null : throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "No update '" + id + "' is open.");

        // An update under an open lock replaces the whole set; keys keep their case.
        private static void Replace<T>(Dictionary<string, T> items, Dictionary<string, T> update, HashSet<Guid> locks, Guid id)
        {
            if (!locks.Contains(id))
                throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "No update '" + id + "' is open.");
            items.Clear();
            foreach (var item in update ?? new Dictionary<string, T>())
                items[item.Key] = item.Value;
        }

        private List<BankAccountRegistrationDto> Registrations(Call call, string license, Dictionary<string, LicenseDto> licenses = null) =>
            Page(State.AccountRegistrations.Where(r => (license == null || r.License == license) && (licenses == null || licenses.ContainsKey(r.License))),
                r => r.BankAccountNumber, call["startAfterKey"], Size(call));

        // The apps sync pages by the logical timestamp of the last change.
        private List<BankAccountRegistrationDto> ChangedRegistrations(Call call, string license)
        {
            long after = string.IsNullOrEmpty(call["startAfterKey"]) ? long.MinValue : long.Parse(call["startAfterKey"], CultureInfo.InvariantCulture);
            return State.AccountRegistrations.Where(r => State.ExternalLicenses.ContainsKey(r.License) && (license == null || r.License == license) && r.Timestamp > after)
                .OrderBy(r => r.Timestamp).Take(Size(call)).ToList();
        }

        private BankAccountDetailsDto Details(BankAccountRegistrationDto registration) => new BankAccountDetailsDto
        {
            BankAccountNumber = registration.BankAccountNumber,
            License = registration.License,
            ActivationStatus = registration.ActivationStatus,
            CompanyName = State.Licenses.TryGetValue(registration.License, out var license) ? license.CompanyName : null,
            BankId = State.Registrations.Values.SelectMany(r => r).FirstOrDefault(r => r.RegistrationId == registration.RegistrationId)?.BankId,
        };

        private ExternalLicenseDetails ExternalDetails(ExternalLicense license)
        {
            var details = JsonConvert.DeserializeObject<ExternalLicenseDetails>(JsonConvert.SerializeObject(license));
            details.IsActive = State.AccountRegistrations.Any(r => r.License == license.LicenseKey && r.ActivationStatus == ActivationStatus.Active);
            return details;
        }

        private object Patch(PatchUpdateRow[] rows)
        {
            foreach (var row in rows)
            {
                if (!string.Equals(row.Op, "replace", StringComparison.OrdinalIgnoreCase))
                    throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "Operation '" + row.Op + "' is not supported.");
                switch ((row.Path ?? "").Trim('/').ToLowerInvariant())
                {
                    case "name": State.Application.Name = row.Value; break;
                    case "brandingpreviewurl": State.Application.BrandingPreviewUrl = row.Value; break;
                    case "redirecturis": State.Application.RedirectUris = (row.Value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).ToList(); break;
                    case "branding/name": State.Application.Branding.Name = row.Value; break;
                    case "branding/color": State.Application.Branding.Color = row.Value; break;
                    default: throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "Path '" + row.Path + "' can't be changed.");
                }
            }
            return null;
        }

        private string NewSecret(Guid webhook)
        {
            var secret = Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray());
            State.WebhookSecrets[webhook] = secret;
            return secret;
        }

        private PreRegistration PreRegister(PreRegistrationData data)
        {
            if (data.Licenses == null || !data.Licenses.Any())
                throw new Refusal(HttpStatusCode.BadRequest, ErrorNumber.InvalidRequest, "A pre-registration needs a license.");
            Required(data.CompanyName);
            var id = Guid.NewGuid();
            State.PreRegistrations[id] = data;
            return new PreRegistration { Id = id };
        }
    }
}
