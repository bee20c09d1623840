/*
 * Tests that drive every kind of request through FileCommunicator, which exchanges request and
 * response files with a local BOS server working in a temporary folder. Each test instance creates
 * a folder with a unique name, starts a BosServer on it seeded from BosData, and points a
 * FileCommunicator at it with administration "100" and a 10-second timeout. Requests come from
 * RequestFactory and are run with Execute. Dispose stops the server and then deletes the folder.
 * The timeout test and the staged-response test use subfolders that this server does not answer,
 * so they control the response files themselves.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Requests;
using Stubs.BosFileDrop;
using Xunit;

namespace Communicator.Tests
{
    // Each request type through FileCommunicator and the BOS stand-in serving a temp folder.
    public sealed class FileCommunicatorTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance gets its own
        /// folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "bos-" + Guid.NewGuid().ToString("N"));
        private readonly BosServer _bos;
        private readonly FileCommunicator _communicator;

        public FileCommunicatorTests()
        {
            _bos = new BosServer(_folder, BosData());
            _bos.Start();
            // AdministrationCode "100" matches the non-archived ADMIN row and the ADMINSETTING row
            // in BosData.
            _communicator = new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = _folder, AdministrationCode = "100", Timeout = 10000 });
        }

        public void Dispose()
        {
            // The server is disposed before the folder is deleted; the delete is recursive, so it
            // also removes the subfolders that tests create.
            _bos.Dispose();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Seed data: three debtors keyed on DebtorCode (so Rows.Find works), administration 100
        /// (active) and 200 (archived), and a STATUS setting of "1" for administration 100.
        /// AcceptChanges leaves every row Unchanged. The update test also calls this to build its
        /// change set.
        /// </summary>
        internal static DataSet BosData()
        {
            var data = new DataSet("BOS");
            DataTable debtor = data.Tables.Add("Debtor");
            debtor.Columns.Add("DebtorCode");
            debtor.Columns.Add("Name");
            debtor.Columns.Add("City");
            debtor.Columns.Add("Balance", typeof(decimal));
            debtor.PrimaryKey = new[] { debtor.Columns[0] };
            debtor.Rows.Add("D001", "Aalders", "Utrecht", 100m);
            debtor.Rows.Add("D002", "Bakker", "Delft", 250.5m);
            debtor.Rows.Add("D003", "Claes", "Utrecht", 0m);
            DataTable admin = data.Tables.Add("ADMIN");
            admin.Columns.Add("CODE");
            admin.Columns.Add("NAME");
            admin.Columns.Add("INST_CODE");
            admin.Columns.Add("ARCHIVED", typeof(bool));
            admin.Rows.Add("100", "Demo BV", "I1", false);
            admin.Rows.Add("200", "Oud BV", "I1", true);
            DataTable setting = data.Tables.Add("ADMINSETTING");
            setting.Columns.Add("ADMIN");
            setting.Columns.Add("FIELD");
            setting.Columns.Add("TYPE");
            setting.Columns.Add("VALUE");
            setting.Rows.Add("100", "STATUS", "I", "1");
            data.AcceptChanges();
            return data;
        }

        /// <summary>
        /// Links each request type to its response type through the RequestBase constraint and
        /// binds the request to this test's communicator.
        /// </summary>
        private TRequest Create<TRequest, TResponse>() where TRequest : RequestBase<TResponse> where TResponse : ResponseBase
        {
            return RequestFactory.Instance.CreateRequest<TRequest, TResponse>(_communicator);
        }

        private BusinessQueryRequest Query(string filter)
        {
            var query = Create<BusinessQueryRequest, BusinessQueryResponse>();
            query.ObjectCode = "Debtor";
            query.FilterExpression = filter;
            return query;
        }

        [Fact]
        public void BusinessQueryReadsTheRowsSyncAsyncAndBegun()
        {
            // Only D001 and D003 are in Utrecht. FieldList limits the returned table to two
            // columns.
            BusinessQueryRequest query = Query("City = 'Utrecht'");
            query.FieldList = "DebtorCode, Name";
            DataTable rows = query.Execute().Data.Tables["Debtor"];
            Assert.Equal(new[] { "D001", "D003" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["DebtorCode"]));
            Assert.Equal(2, rows.Columns.Count);

            // Blocks on the task's Result and sends the same request again.
            Assert.Equal(2, query.ExecuteAsync().Result.Data.Tables[0].Rows.Count);

            var done = new ManualResetEvent(false);
            // The callback only signals the event; EndExecute then returns the response. The wait
            // gives up after 10 s.
            IAsyncResult begun = query.BeginExecute(r => done.Set());
            Assert.True(done.WaitOne(10000));
            Assert.Equal("Aalders", query.EndExecute(begun).Data.Tables[0].Rows[0]["Name"]);
            // the window BeginExecute made on this thread is gone once the call has ended
            var window = (System.Windows.Forms.Control)begun.AsyncState.GetType().GetField("SyncControl").GetValue(begun.AsyncState);
            // Reads the non-public SyncControl field of AsyncState by reflection to check that the
            // control BeginExecute created has been disposed and no longer has a handle.
            Assert.True(window.IsDisposed);
            Assert.False(window.IsHandleCreated);
        }

        [Fact]
        public void RawXmlPassesThroughTheFolder()
        {
            // Execute with a raw XML string skips the request classes and returns the raw response
            // text.
            string response = _communicator.Execute("<AVXML><EBUSSTATRQ /></AVXML>");
            Assert.Contains("<EBUSSTATRS>", response);
        }

        [Fact]
        public void NoAnswerWithinTheTimeoutThrowsAndTakesTheRequestBack()
        {
            // A folder with a Response subfolder that nothing answers. A timeout of 300 ms must
            // produce the exception well inside 3 s, report the request as deleted, and leave no
            // .xml file in the folder's top level (GetFiles does not search subfolders).
            string silent = Path.Combine(_folder, "silent");
            Directory.CreateDirectory(Path.Combine(silent, "Response"));
            var communicator = new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = silent, Timeout = 300 });
            var started = DateTime.Now;
            var timeout = Assert.Throws<BOSTimeOutException>(() => communicator.Execute("<AVXML />"));
            Assert.True(timeout.IsRequestDeleted);
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(3));
            Assert.Empty(Directory.GetFiles(silent, "*.xml"));

            // a configuration without TimeOut keeps the communicator's 30 seconds
            Assert.Equal(30, new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = silent }).TimeOut);
        }

        [Fact]
        public void ResponseWrittenInStagesIsReadOnceItsMarkerIsThere()
        {
            string staged = Path.Combine(_folder, "staged");
            Directory.CreateDirectory(Path.Combine(staged, "Response"));
            var communicator = new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = staged, Timeout = 10000 });
            Thread server = null;
            // RequestFileCreated gives the response file name. The handler writes half the XML at
            // once, then a thread appends the rest after 1.5 s and only then creates the ".Done"
            // marker.
            communicator.RequestFileCreated += (s, e) =>
            {
                // a server that writes the response in two stages and then the ".Done" marker
                File.WriteAllText(e.ResponseFileName, "<AVXML>");
                server = new Thread(() =>
                {
                    Thread.Sleep(1500);
                    File.AppendAllText(e.ResponseFileName, "<EBUSSTATRS /></AVXML>");
                    File.WriteAllText(e.ResponseFileName + ".Done", string.Empty);
                });
                server.Start();
            };
            // The full text proves Execute waited for the marker instead of reading the first
            // content that appeared.
            Assert.Equal("<AVXML><EBUSSTATRS /></AVXML>", communicator.Execute("<AVXML><EBUSSTATRQ /></AVXML>"));
            // Join keeps the writer thread from outliving the test, since Dispose deletes the
            // folder.
            server.Join();
        }

        [Fact]
        public void ErrorResponsesRaiseTheBosExceptions()
        {
            BusinessQueryRequest unknown = Query(null);
            unknown.ObjectCode = "Nothing";
            // Under the default error behavior an unknown object code throws, and ErrorNumbers
            // holds exactly the server's unknown-object code.
            var refused = Assert.Throws<BOSDraneTiaErrorMessageException>(() => unknown.Execute());
            Assert.Equal(new[] { BosServer.UnknownObjectError }, refused.ErrorNumbers);

            // The filter "City = " has no value and is reported as a program error rather than an
            // error message.
            Assert.Throws<BOSProgramErrorException>(() => Query("City = ").Execute());

            unknown.ErrorBehavior = ErrorBehavior.ReturnErrors;
            // With ReturnErrors the same request returns the error in Errors instead of throwing.
            Assert.Equal(BosServer.UnknownObjectError, unknown.Execute().Errors.Single().ErrorNumber);

            var noAdministration = Create<BusinessQueryRequest, BusinessQueryResponse>();
            noAdministration.Administration = string.Empty;
            // Assert.Throws requires the exact type, so an empty administration must raise the
            // base BOSException itself, not a subclass.
            Assert.Throws<BOSException>(() => noAdministration.Execute());
        }

        [Fact]
        public void BusinessDeleteRemovesTheRowAndReportsAMissingOne()
        {
            var delete = Create<BusinessDeleteRequest, BusinessDeleteResponse>();
            delete.AddDeleteTransaction("Debtor", "D002");
            // Deleting D002 reports DELETED true and leaves two of the three debtors.
            Assert.True((bool)delete.Execute().Data.Tables[0].Rows[0]["DELETED"]);
            Assert.Equal(2, Query(null).Execute().Data.Tables[0].Rows.Count);

            var again = Create<BusinessDeleteRequest, BusinessDeleteResponse>();
            again.AddDeleteTransaction("Debtor", "D002");
            again.ErrorBehavior = ErrorBehavior.ReturnErrors;
            // The second delete of D002 finds no row and, under ReturnErrors, reports the missing
            // key.
            Assert.Equal("D002", again.Execute().Errors.Single().PrimaryKeyValue);
        }

        [Fact]
        public void DeleteKeysRemovesTheRowsAndReportsMissingOnesOnlyWhenAsked()
        {
            var delete = Create<BusinessDeleteKeysRequest, BusinessDeleteKeysResponse>();
            delete.BusinessObject = "Debtor";
            delete.AddKey("D001");
            // D009 does not exist. The first Execute must not throw, which relies on the request's
            // default SuppressDeleteErrors.
            delete.AddKey("D009");
            delete.Execute();
            Assert.Equal(new[] { "D002", "D003" }, Query(null).Execute().Data.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["DebtorCode"]));

            delete.SuppressDeleteErrors = false;
            // Running it again with suppression off: D001 is already gone and D009 never existed,
            // so it throws.
            Assert.Throws<BOSDraneTiaErrorMessageException>(() => delete.Execute());
        }

        [Fact]
        public void UpdateDataSetInsertsAndUpdatesRowsAndReportsRefusedOnes()
        {
            DataSet changes = BosData();
            DataTable debtor = changes.Tables["Debtor"];
            changes.Tables.Remove("ADMIN");
            changes.Tables.Remove("ADMINSETTING");
            debtor.Rows.Find("D002").Delete();
            debtor.Rows.Find("D003").Delete();
            debtor.Rows.Find("D001")["City"] = "Zwolle";
            debtor.Rows.Add("D004", "De Vries", "Delft", 10m);
            // AcceptChanges drops the deleted rows and marks every row Unchanged. The request
            // therefore sends D001 (City now Zwolle) and D004, with no deletions.
            changes.AcceptChanges();

            var update = Create<UpdateDataSetRequest, UpdateDataSetResponse>();
            UpdateDataSetResponse response = update.Execute(changes, "Debtor");
            Assert.Equal(new[] { "D001", "D004" }, response.Data.Tables["Debtor"].Rows.Cast<DataRow>().Select(r => (string)r[UpdateDataSetResponse.PrimaryKeyValueField]));
            DataTable stored = Query(null).Execute().Data.Tables[0];
            // The server now holds four rows: D002 and D003 untouched, D001 updated, D004 added.
            Assert.Equal(4, stored.Rows.Count);
            Assert.Equal("Zwolle", stored.Rows[0]["City"]);

            update.Action = UpdateDataSetRequestActionType.Insert;
            update.ErrorBehavior = ErrorBehavior.ReturnErrors;
            // Execute with no arguments sends the same data again, now as inserts; the existing
            // D001 is refused and reported under the Debtor table, with no unrelated errors.
            response = update.Execute();
            Assert.Equal("D001", response.GetErrors("Debtor", "1").Single().PrimaryKeyValue);
            Assert.Empty(response.GetUnrelatedErrors());
        }

        [Fact]
        public void SqlQueryAndPagedDataReadFromTheData()
        {
            var sql = Create<SqlQueryRequest, SqlQueryResponse>();
            // Only Bakker (250.5) and Aalders (100) have a balance over 50; they are ordered
            // descending, and Balance is returned under the alias Saldo.
            sql.SqlStatement = "SELECT Name, Balance AS Saldo FROM Debtor WHERE Balance > 50 ORDER BY Balance DESC";
            DataTable rows = sql.Execute().Data.Tables[0];
            Assert.Equal("Bakker", rows.Rows[0]["Name"]);
            Assert.Equal(100m, rows.Rows[1]["Saldo"]);

            var paged = Create<PagedDataRequest, PagedDataResponse>();
            var fields = new System.Collections.Generic.List<DraneTia.Shared.Utility.FieldName> { new DraneTia.Shared.Utility.FieldName("Name", "Debtor") };
            // A page size of 2 and a null starting key give D001 and D002. Eof is false and
            // LastKey is D002.
            PagedDataResponse first = paged.Execute(new System.Collections.Generic.List<string> { "Debtor" }, 2, fields, null);
            Assert.False(first.Eof);
            Assert.Equal("D002", first.LastKey);
            Assert.Equal(2, first.Data.Tables[0].Rows.Count);
            // Starting after D002 leaves only Claes (D003), so Eof is true.
            PagedDataResponse last = paged.Execute(new System.Collections.Generic.List<string> { "Debtor" }, 2, fields, first.LastKey);
            Assert.True(last.Eof);
            Assert.Equal("Claes", last.Data.Tables[0].Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void AdminListAndAdminSettings()
        {
            var list = Create<GetAdminListRequest, GetAdminListResponse>();
            // Leaving out archived administrations leaves only administration 100.
            list.IncludeArchivedAdministrations = false;
            Assert.Equal("Demo BV", list.Execute().Data.Tables[0].Rows.Cast<DataRow>().Single()["NAME"]);

            // The stored "1" is read back as an integer. After writing 4 it reads 4, and an
            // unknown field throws.
            Assert.Equal(1, Create<GetAdminSettingRequest, GetAdminSettingResponse>().Execute("STATUS"));
            Create<SetAdminSettingRequest, SetAdminSettingResponse>().Execute("STATUS", 4);
            Assert.Equal(4, Create<GetAdminSettingRequest, GetAdminSettingResponse>().Execute("STATUS"));
            Assert.Throws<BOSDraneTiaErrorMessageException>(() => Create<GetAdminSettingRequest, GetAdminSettingResponse>().Execute("NOSUCH"));
        }

        [Fact]
        public void BosStatusReportsTheServerWithoutLicence()
        {
            // The status must have at least one message, an empty serial number, UserFromMessage
            // set to Ignore, and the version string the server reports.
            var status = Create<DraneTiaBosStatusRequest, DraneTiaBosStatusResponse>().Execute();
            Assert.True(status.MessageCount >= 1);
            Assert.Equal(string.Empty, status.SerialNr);
            Assert.Equal(UserFromMessage.Ignore, status.UserFromMessage);
            Assert.Equal("stand-in", status.Version);
        }
    }
}
