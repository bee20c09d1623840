using System;
using System.ServiceModel;

namespace DraneTia.Ralrenex.RalrenexWebService;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://impl.services.dpc.sbs.yob.com", ConfigurationName="RalrenexWebService.DocumentServicesPortType")]
public interface DocumentServicesPortType
{

    [System.ServiceModel.OperationContractAttribute(Action="urn:getBankStatement", ReplyAction="urn:getBankStatementResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getBankStatementResponse getBankStatement(getBankStatementRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getBankStatement", ReplyAction="urn:getBankStatementResponse")]
    System.IAsyncResult BegingetBankStatement(getBankStatementRequest1 request, System.AsyncCallback callback, object asyncState);
    
    getBankStatementResponse EndgetBankStatement(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getDocumentObj", ReplyAction="urn:getDocumentObjResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getDocumentObjResponse getDocumentObj(getDocumentObjRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getDocumentObj", ReplyAction="urn:getDocumentObjResponse")]
    System.IAsyncResult BegingetDocumentObj(getDocumentObjRequest request, System.AsyncCallback callback, object asyncState);
    
    getDocumentObjResponse EndgetDocumentObj(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getConvertedDocumentInstance", ReplyAction="urn:getConvertedDocumentInstanceResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getConvertedDocumentInstanceResponse getConvertedDocumentInstance(getConvertedDocumentInstanceRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getConvertedDocumentInstance", ReplyAction="urn:getConvertedDocumentInstanceResponse")]
    System.IAsyncResult BegingetConvertedDocumentInstance(getConvertedDocumentInstanceRequest request, System.AsyncCallback callback, object asyncState);
    
    getConvertedDocumentInstanceResponse EndgetConvertedDocumentInstance(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getDocumentCountByStatus", ReplyAction="urn:getDocumentCountByStatusResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getDocumentCountByStatusResponse getDocumentCountByStatus(getDocumentCountByStatusRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getDocumentCountByStatus", ReplyAction="urn:getDocumentCountByStatusResponse")]
    System.IAsyncResult BegingetDocumentCountByStatus(getDocumentCountByStatusRequest request, System.AsyncCallback callback, object asyncState);
    
    getDocumentCountByStatusResponse EndgetDocumentCountByStatus(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getDocumentList", ReplyAction="urn:getDocumentListResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getDocumentListResponse getDocumentList(getDocumentListRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getDocumentList", ReplyAction="urn:getDocumentListResponse")]
    System.IAsyncResult BegingetDocumentList(getDocumentListRequest1 request, System.AsyncCallback callback, object asyncState);
    
    getDocumentListResponse EndgetDocumentList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getTransactionDetails", ReplyAction="urn:getTransactionDetailsResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getTransactionDetailsResponse getTransactionDetails(getTransactionDetailsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getTransactionDetails", ReplyAction="urn:getTransactionDetailsResponse")]
    System.IAsyncResult BegingetTransactionDetails(getTransactionDetailsRequest request, System.AsyncCallback callback, object asyncState);
    
    getTransactionDetailsResponse EndgetTransactionDetails(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getYsbProcessDocuments", ReplyAction="urn:getYsbProcessDocumentsResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getYsbProcessDocumentsResponse getYsbProcessDocuments(getYsbProcessDocumentsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getYsbProcessDocuments", ReplyAction="urn:getYsbProcessDocumentsResponse")]
    System.IAsyncResult BegingetYsbProcessDocuments(getYsbProcessDocumentsRequest request, System.AsyncCallback callback, object asyncState);
    
    getYsbProcessDocumentsResponse EndgetYsbProcessDocuments(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getDocument", ReplyAction="urn:getDocumentResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UploadFileResponse))]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    getDocumentResponse getDocument(getDocumentRequest request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:getDocument", ReplyAction="urn:getDocumentResponse")]
    System.IAsyncResult BegingetDocument(getDocumentRequest request, System.AsyncCallback callback, object asyncState);
    
    getDocumentResponse EndgetDocument(System.IAsyncResult result);
}
