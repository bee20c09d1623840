using System;
using System.Collections.Generic;

namespace DraneTia.Net.CytaDorApiClient
{
    /// <summary>
    /// The DraneTia Net API v2 calls the host makes, each as a Begin/End pair.
    /// </summary>
    public interface IDraneTiaNetService
    {
        /// <summary>
        /// Each Begin returns the IAsyncResult that must be handed to its matching End. End returns
        /// the value and is where a failed call surfaces.
        /// </summary>
        IAsyncResult BeginLogOn(string userName, string password, AsyncCallback callback, object asyncState);

        AuthenticationData EndLogOn(IAsyncResult result);

        IAsyncResult BeginCheckAccessRight(AuthenticationData authenticationData, AsyncCallback callback, object asyncState);

        bool EndCheckAccessRight(IAsyncResult result);

        /// <summary>
        /// Companies and company users come back a page at a time, with the page chosen by
        /// pageNumber.
        /// </summary>
        IAsyncResult BeginGetCompanies(AuthenticationData authenticationData, int pageNumber, AsyncCallback callback, object asyncState);

        IList<Company> EndGetCompanies(IAsyncResult result);

        IAsyncResult BeginGetCompanyUsers(AuthenticationData authenticationData, Guid companyId, int pageNumber, AsyncCallback callback, object asyncState);

        IList<CompanyUser> EndGetCompanyUsers(IAsyncResult result);

        /// <summary>
        /// type is passed to the service as a plain int.
        /// </summary>
        IAsyncResult BeginGetCashFlowReport(AuthenticationData authenticationData, Guid companyId, int type, AsyncCallback callback, object asyncState);

        AccountantReportData EndGetCashFlowReport(IAsyncResult result);

        IAsyncResult BeginGetInputStatusReport(AuthenticationData authenticationData, Guid companyId, AsyncCallback callback, object asyncState);

        AccountantReportData EndGetInputStatusReport(IAsyncResult result);

        IAsyncResult BeginGetInvoicePdf(AuthenticationData authenticationData, Guid companyId, string contactCode, string invoiceNumber, AsyncCallback callback, object asyncState);

        SalesInvoiceDetails EndGetInvoicePdf(IAsyncResult result);
    }
}
