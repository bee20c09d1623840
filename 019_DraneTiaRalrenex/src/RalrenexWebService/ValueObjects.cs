using System;
using System.Xml.Serialization;

// The request, result and value-object types of the document service's generated proxy, with the
// members the clients use.
namespace DraneTia.Ralrenex.RalrenexWebService
{
    [XmlType(Namespace = Ns.Rqrs)]
    public partial class TransactionRequestType
    {
        /// <summary>
        /// The Order values run with the member order. Inserting an element means renumbering the
        /// ones after it, since the service expects this sequence.
        /// </summary>
        [XmlElement(Order = 0)] public bool acceptedOnly { get; set; }
        /// <summary>
        /// By XmlSerializer convention, acceptedOnly is written only when this flag is true. The
        /// default false leaves the element out even if acceptedOnly is true.
        /// </summary>
        [XmlIgnore] public bool acceptedOnlySpecified { get; set; }
        [XmlElement(IsNullable = true, Order = 1)] public string apiKey { get; set; }
        [XmlElement(IsNullable = true, Order = 2)] public string applicationId { get; set; }
        [XmlElement(IsNullable = true, Order = 3)] public string documentId { get; set; }
        /// <summary>
        /// endDate goes out only when endDateSpecified is true, so an unset DateTime is never sent
        /// unless flagged.
        /// </summary>
        [XmlElement(Order = 4)] public DateTime endDate { get; set; }
        [XmlIgnore] public bool endDateSpecified { get; set; }
        [XmlElement(Order = 5)] public int expectedDocTypeId { get; set; }
        [XmlIgnore] public bool expectedDocTypeIdSpecified { get; set; }
        [XmlElement(IsNullable = true, Order = 6)] public string kvkNumber { get; set; }
        [XmlElement(IsNullable = true, Order = 7)] public string loginId { get; set; }
        [XmlElement(Order = 8)] public int operationType { get; set; }
        [XmlIgnore] public bool operationTypeSpecified { get; set; }
        [XmlElement(IsNullable = true, Order = 9)] public string password { get; set; }
        [XmlElement(Order = 10)] public DateTime startDate { get; set; }
        [XmlIgnore] public bool startDateSpecified { get; set; }
        [XmlElement(Order = 11)] public int subscriptionId { get; set; }
        [XmlIgnore] public bool subscriptionIdSpecified { get; set; }
        [XmlElement(Order = 12)] public bool testDownload { get; set; }
        [XmlIgnore] public bool testDownloadSpecified { get; set; }
        [XmlElement(IsNullable = true, Order = 13)] public string version { get; set; }
    }

    [XmlType(Namespace = Ns.ValueObjects)]
    public partial class TransactionDetailsVO
    {
        [XmlElement(Order = 0)] public int responseCode { get; set; }
        /// <summary>
        /// On reading, this is true only when responseCode was present. A false flag means the 0 in
        /// responseCode was not received.
        /// </summary>
        [XmlIgnore] public bool responseCodeSpecified { get; set; }
        [XmlElement(IsNullable = true, Order = 1)] public string xbrlString { get; set; }
    }

    [XmlType(Namespace = Ns.ValueObjects)]
    public partial class DocumentDetailsVO
    {
        [XmlElement(IsNullable = true, Order = 0)] public string docExt { get; set; }
        [XmlElement(IsNullable = true, Order = 1)] public string docName { get; set; }
        [XmlElement(IsNullable = true, Order = 2)] public string docString { get; set; }
        [XmlElement(Order = 3)] public int responseCode { get; set; }
        [XmlIgnore] public bool responseCodeSpecified { get; set; }
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class GetBankStatementResult
    {
        /// <summary>
        /// XmlElement on the array gives one repeated bankStatementsResponseCodeVO element per
        /// item, with no enclosing list element.
        /// </summary>
        [XmlElement("bankStatementsResponseCodeVO", IsNullable = true, Order = 0)]
        public BankStatementsResponseCodeVO[] bankStatementsResponseCodeVO { get; set; }
    }

    [XmlType(Namespace = Ns.ValueObjects)]
    public partial class BankStatementsResponseCodeVO
    {
        /// <summary>
        /// This documentId is a long, while the request-side documentId fields are strings.
        /// </summary>
        [XmlElement(Order = 0)] public long documentId { get; set; }
        [XmlElement(Order = 1)] public int responseCode { get; set; }
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class DocumentInstanceResult
    {
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class GetDocumentListRequest
    {
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class GetDocumentListResult
    {
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class GetDocumentCountRequestType
    {
    }

    [XmlType(Namespace = Ns.Rqrs)]
    public partial class YsbProcessDocRequestType
    {
    }

    [XmlType(Namespace = Ns.ValueObjects)]
    public partial class UploadFileResponse
    {
    }
}
