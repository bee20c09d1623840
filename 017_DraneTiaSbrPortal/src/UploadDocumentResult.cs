using System;
using DraneTia.SbrPortal.SbrUploadService;

namespace DraneTia.SbrPortal
{
    /// <summary>
    /// Represents the result of uploading a document via SBR
    /// </summary>
    public class UploadDocumentResult : RequestResult
    {
        /// <summary>
        /// The date that SBR recorded receiving the document from the client application
        /// </summary>
        public DateTime? DocumentReceivedAt { get; protected set; }

        /// <summary>
        /// Creates an UploadDocumentResult instance from a successful SBR upload response
        /// </summary>
        /// <param name="response">The response from SBR</param>
        /// <returns>an UploadDocumentResult instance</returns>
        public UploadDocumentResult(uploadDocumentServiceResponse response)
        {
            HasFault = false;
            ExtractUploadResponseFields(response);
        }

        /// <summary>
        /// Creates an UploadDocumentResult instance from a faulted SBR upload response
        /// </summary>
        /// <param name="response">The response from SBR</param>
        /// <param name="errorMessage">The error message from the SOAP fault</param>
        /// <param name="errorCode">The error code from the SOAP fault</param>
        /// <returns>an UploadDocumentResult instance</returns>
        public UploadDocumentResult(uploadDocumentServiceResponse response, string errorMessage, string errorCode)
        {
            // Fault details are recorded before extraction so they survive even when the response
            // carries no body.
            HasFault = true;
            FaultMessage = errorMessage;
            FaultCode = errorCode;
            ExtractUploadResponseFields(response);
        }

        /// <summary>
        /// Extract the relevant fields from the response object
        /// </summary>
        /// <param name="response">The response from SBR</param>
        private void ExtractUploadResponseFields(uploadDocumentServiceResponse? response)
        {
            // A faulted call may carry no response or no body, so a null response or null @return
            // leaves every field unset instead of throwing.
            var serviceResponse = response?.@return;
            if (serviceResponse != null)
            {
                PiTag = serviceResponse!.piTag;
                SbrReferenceTag = serviceResponse.referenceTag;
                // The unique reference number is built from both the reference tag and the company
                // number of the same response, so the two must come from one body.
                UniqueSbrReferenceNumber = ExtractUniqueSbrReferenceNumber(serviceResponse.referenceTag, serviceResponse.companyNumber);

                // dateTimeReceived is only trusted when the serializer set the Specified flag;
                // otherwise DocumentReceivedAt stays null rather than taking a default date.
                if (serviceResponse.dateTimeReceivedSpecified)
                {
                    DocumentReceivedAt = serviceResponse.dateTimeReceived;
                }
            }
        }
    }
}
