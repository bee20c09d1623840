using System;
using System.ServiceModel;

// The wrapped message contracts of the document service's generated proxy.
namespace DraneTia.Ralrenex.RalrenexWebService
{
    [MessageContract(WrapperName = "getBankStatement", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getBankStatementRequest1
    {
        /// <summary>
        /// Wrapped contracts put this member inside an element named by WrapperName in
        /// WrapperNamespace. The class name is not on the wire, but these strings, Namespace and
        /// Order are, and they must match the service.
        /// </summary>
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public GetBankStatementRequest request;

        public getBankStatementRequest1() { }

        public getBankStatementRequest1(GetBankStatementRequest request) { this.request = request; }
    }

    [MessageContract(WrapperName = "getBankStatementResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getBankStatementResponse
    {
        /// <summary>
        /// The body element must be named "return"; the @ only lets C# use the keyword as a field
        /// name.
        /// </summary>
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public GetBankStatementResult @return;
    }

    [MessageContract(WrapperName = "getDocumentObj", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentObjRequest
    {
        /// <summary>
        /// With XmlSerializer, IsNullable makes a null apiKey go out as an element marked xsi:nil
        /// rather than being left out.
        /// </summary>
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string apiKey;

        /// <summary>
        /// Order 1 puts documentId after apiKey inside the wrapper; swapping the Order values swaps
        /// the elements.
        /// </summary>
        [MessageBodyMember(Namespace = Ns.Impl, Order = 1)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string documentId;

        public getDocumentObjRequest() { }

        public getDocumentObjRequest(string apiKey, string documentId) { this.apiKey = apiKey; this.documentId = documentId; }
    }

    [MessageContract(WrapperName = "getDocumentObjResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentObjResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public DocumentDetailsVO @return;
    }

    [MessageContract(WrapperName = "getConvertedDocumentInstance", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getConvertedDocumentInstanceRequest
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string apiKey;

        [MessageBodyMember(Namespace = Ns.Impl, Order = 1)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string documentId;
    }

    [MessageContract(WrapperName = "getConvertedDocumentInstanceResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getConvertedDocumentInstanceResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public DocumentInstanceResult @return;
    }

    [MessageContract(WrapperName = "getDocumentCountByStatus", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentCountByStatusRequest
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public GetDocumentCountRequestType requestType;
    }

    [MessageContract(WrapperName = "getDocumentCountByStatusResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentCountByStatusResponse
    {
        /// <summary>
        /// A nil return element comes back as null, so callers of the count get a string that may
        /// be null.
        /// </summary>
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string @return;
    }

    [MessageContract(WrapperName = "getDocumentList", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentListRequest1
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public GetDocumentListRequest request;
    }

    [MessageContract(WrapperName = "getDocumentListResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentListResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public GetDocumentListResult @return;
    }

    [MessageContract(WrapperName = "getTransactionDetails", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getTransactionDetailsRequest
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public TransactionRequestType requestType;

        public getTransactionDetailsRequest() { }

        public getTransactionDetailsRequest(TransactionRequestType requestType) { this.requestType = requestType; }
    }

    [MessageContract(WrapperName = "getTransactionDetailsResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getTransactionDetailsResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public TransactionDetailsVO @return;
    }

    [MessageContract(WrapperName = "getYsbProcessDocuments", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getYsbProcessDocumentsRequest
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public YsbProcessDocRequestType request;
    }

    [MessageContract(WrapperName = "getYsbProcessDocumentsResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getYsbProcessDocumentsResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public YsbProcessDocResponse @return;
    }

    [MessageContract(WrapperName = "getDocument", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentRequest
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string apiKey;

        [MessageBodyMember(Namespace = Ns.Impl, Order = 1)]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string documentId;
    }

    [MessageContract(WrapperName = "getDocumentResponse", WrapperNamespace = Ns.Impl, IsWrapped = true)]
    public partial class getDocumentResponse
    {
        [MessageBodyMember(Namespace = Ns.Impl, Order = 0)]
        public DocumentDetailsVO @return;
    }

    /// <summary>
    /// These are the service's XML namespaces, and they must match its schema exactly, including
    /// the trailing "/xsd". Impl is used for operation wrappers, Rqrs for request and result types,
    /// and ValueObjects for value objects.
    /// </summary>
    internal static class Ns
    {
        internal const string Impl = "http://impl.services.dpc.sbs.yob.com";
        internal const string Rqrs = "http://rqrs.services.dpc.sbs.yob.com/xsd";
        internal const string ValueObjects = "http://valueobjects.dpc.sbs.yob.com/xsd";
    }
}
