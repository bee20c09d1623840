using System;
using DraneTia.Ralrenex.RalrenexWebService;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Builds the service request messages for bank statements and transaction details, filling
    /// each generated request type and wrapping it in its message contract. Both kinds use the same
    /// date rule: DateTime.MinValue as the start date selects the unranged request, and any other
    /// start date selects a ranged one.
    /// </summary>
    internal static class RequestCreator
    {
        /// <summary>
        /// Creates request to get all bankstatements
        /// </summary>
        public static getBankStatementRequest1 CreateGetBankStatementRequest(string apiKey, string kvkNumber, bool testDownload)
        {
            // Passing DateTime.MinValue for both dates makes the full overload take its unranged
            // branch.
            return CreateGetBankStatementRequest(apiKey, kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        public static getBankStatementRequest1 CreateGetBankStatementRequest(string apiKey, string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest bankStatementRequest = new DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest();

            bankStatementRequest.accepted = true;
            // Each optional value is paired with a Specified flag, and with XML serialization of
            // generated proxies the value is only sent when its flag is true, so setting a value
            // without its flag has no effect.
            bankStatementRequest.acceptedSpecified = true;

            // Only the start date is tested: a real start date with an end date of MinValue still
            // produces a ranged request, and endDate is sent as given.
            if (DateTime.Equals(startDate, DateTime.MinValue) == false) // Startdate specified
            {
                //range
                bankStatementRequest.operationType = 1;
                bankStatementRequest.operationTypeSpecified = true;
                bankStatementRequest.startDate = startDate;
                bankStatementRequest.startDateSpecified = true;
                bankStatementRequest.endDate = endDate;
                bankStatementRequest.endDateSpecified = true;
            }
            else
            {
                //all
                bankStatementRequest.operationType = 2;
                // In this branch the dates stay unset and their Specified flags stay false, so no
                // dates are sent.
                bankStatementRequest.operationTypeSpecified = true;
            }

            // Set documentId, default for now
            bankStatementRequest.documentId = "";

            // Set KvkNummer
            bankStatementRequest.kvkNumber = kvkNumber;

            // Retreive type of response
            bankStatementRequest.testDownload = testDownload;
            bankStatementRequest.testDownloadSpecified = true;

            // Application Id
            bankStatementRequest.applicationId = "SDK";

            bankStatementRequest.apiKey = apiKey;

            return new getBankStatementRequest1(bankStatementRequest);
        }

        /// <summary>
        /// Creates request to get all transactions
        /// </summary>
        public static getTransactionDetailsRequest CreateTransactionDetailsRequest(string apiKey, string kvkNumber, bool testDownload)
        {
            return CreateTransactionDetailsRequest(apiKey, kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Creates request to get all tranactions with date range filter
        /// </summary>
        public static getTransactionDetailsRequest CreateTransactionDetailsRequest(string apiKey, string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            // Admin parameters
            DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType transactionDetailsRequest = new DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType();
            transactionDetailsRequest.acceptedOnly = true;
            transactionDetailsRequest.acceptedOnlySpecified = true;

            // Same start-date rule as the bank statement request, so both request kinds behave
            // alike for the same inputs.
            if (DateTime.Equals(startDate, DateTime.MinValue) == false) // Startdate specified
            {
                //range
                transactionDetailsRequest.operationType = 1;
                transactionDetailsRequest.operationTypeSpecified = true;
                transactionDetailsRequest.startDate = startDate;
                transactionDetailsRequest.startDateSpecified = true;
                transactionDetailsRequest.endDate = endDate;
                transactionDetailsRequest.endDateSpecified = true;
            }
            else
            {
                //all
                transactionDetailsRequest.operationType = 2;
                transactionDetailsRequest.operationTypeSpecified = true;
            }

            // Set documentId, default for now
            transactionDetailsRequest.documentId = "";

            // Debet - are no longer in use
            transactionDetailsRequest.loginId = "";
            transactionDetailsRequest.password = "";
            transactionDetailsRequest.subscriptionId = -1;
            transactionDetailsRequest.subscriptionIdSpecified = true;

            // Set KvkNummer
            transactionDetailsRequest.kvkNumber = kvkNumber;

            // Retreive type of response
            transactionDetailsRequest.testDownload = testDownload;
            transactionDetailsRequest.testDownloadSpecified = true;
            // Application Id
            transactionDetailsRequest.applicationId = "SDK";

            transactionDetailsRequest.apiKey = apiKey;

            // expectedDocTypeId and subscriptionId are sent as -1 with their Specified flags set,
            // so the service always receives them instead of having them left out.
            transactionDetailsRequest.expectedDocTypeId = -1;
            transactionDetailsRequest.expectedDocTypeIdSpecified = true;
            transactionDetailsRequest.version = "TD_VER_0.0.0.3";

            // The filled request type is wrapped in getTransactionDetailsRequest, the message type
            // that BegingetTransactionDetails takes.
            return new getTransactionDetailsRequest(transactionDetailsRequest);
        }
    }
}
