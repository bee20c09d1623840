/*
 * Declares the contracts a portal client is assembled from: ISbrPortalClient uploads XBRL
 * documents and queries their status, IRequestBuilder builds the service request messages, and
 * IChannelFactoryFactory turns ConnectionSettings into factories that create WCF channels.
 */
using System;
using System.IO.Compression;
using System.ServiceModel;
using DraneTia.Shared.Service;

namespace DraneTia.SbrPortal
{
    public interface ISbrPortalClient
    {
        bool HasFault { get; }
        string FaultCode { get; }
        string FaultMessage { get; }
        string MessageType { get; }
        string DocumentUploadConfirmedAt { get; }
        string SbrReferenceTag { get; }
        string UniqueSbrReferenceNumber { get; }
        bool HasMessages { get; }
        DateTime TimestampReceived { get; }
        string PiTag { get; }
        string DeliveryTag { get; }
        string MessageContent { get; }
        /// <summary>
        /// Takes a company number, whereas CreateUploadDocumentRequest takes a reference tag
        /// instead.
        /// </summary>
        UploadDocumentResult UploadDocument(string apiKey, string companyNumber, DateTime acknowledgementExpiryDate, string xbrlContent, string documentDescription);
        DocumentStatus GetDocumentStatus(string apiKey, string documentReferenceTag);
    }
    public interface IChannelFactoryFactory
    {
        /// <summary>
        /// Generic over the service contract, so one factory source serves both the upload and
        /// announcement services.
        /// </summary>
        ICustomConfigurationChannelFactory<TChannel> CreateChannelFactory<TChannel>(ConnectionSettings connectionSettings);
    }
    public interface IRequestBuilder
    {
        DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceRequest CreateUploadDocumentRequest(string apiKey, DateTime acknowledgementExpiryDate, string referenceTag, string xbrlContent, string documentDescription);
        /// <summary>
        /// The announcement client fills this message type with only an API key and a reference
        /// tag.
        /// </summary>
        DraneTia.SbrPortal.SbrAnnouncementService.getAnnouncementsProcessRequest CreateGetAllDocumentStatusMessagesRequest(string apiKey, string documentReferenceTag);
    }
    /// <summary>
    /// Inheriting ICommunicationObject and IDisposable makes the holder responsible for opening,
    /// closing or aborting, and disposing it.
    /// </summary>
    public interface ICustomConfigurationChannelFactory<TChannel> : ICommunicationObject, IDisposable
    {
        TChannel CreateChannelWithCurrentEndpoint();
    }
}
