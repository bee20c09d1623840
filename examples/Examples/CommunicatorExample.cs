using System;
using System.Data;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Requests;

namespace Examples
{
    /// <summary>003: sends an update and a business query to BOS through its script folder, as a host does.</summary>
    internal static class CommunicatorExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: communicator SCRIPTPATH DEBTORCODE NAME CITY   (a BOS serving SCRIPTPATH, e.g. stubs/BosFileDrop)");
                return 2;
            }
            var communicator = new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = args[0], AdministrationCode = "100" });

            // the shape of the Debtor table, then one row to insert or update
            var schema = RequestFactory.Instance.CreateRequest<BusinessQueryRequest, BusinessQueryResponse>(communicator);
            schema.ObjectCode = "Debtor";
            // SchemaOnly returns an empty Debtor table with its columns, so the rows added below
            // match what the update expects.
            schema.ResultType = BusinessQueryResult.SchemaOnly;
            DataSet changes = schema.Execute().Data;
            // Values are positional and must follow the schema's column order: code, name, city,
            // then a decimal zero. A mismatch in count or type makes Rows.Add throw.
            changes.Tables["Debtor"].Rows.Add(args[1], args[2], args[3], 0m);

            var update = RequestFactory.Instance.CreateRequest<UpdateDataSetRequest, UpdateDataSetResponse>(communicator);
            update.Execute(changes, "Debtor");
            Console.WriteLine("updated: " + args[1]);

            // A fresh request without SchemaOnly returns rows, so the debtor just written is
            // listed.
            var query = RequestFactory.Instance.CreateRequest<BusinessQueryRequest, BusinessQueryResponse>(communicator);
            query.ObjectCode = "Debtor";
            foreach (DataRow row in query.Execute().Data.Tables["Debtor"].Rows)
            {
                Console.WriteLine(string.Join(" | ", row.ItemArray));
            }
            return 0;
        }
    }
}
