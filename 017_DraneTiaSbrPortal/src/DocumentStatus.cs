/*
 * Holds the outcome of a document status query: the portal state set by the caller, any fault, and
 * the fields of one announcement taken from an announcement process response. Parse keeps only the
 * announcement with the latest received timestamp and ignores announcements that have no
 * timestamp.
 */
using System;
using System.Linq;

namespace DraneTia.SbrPortal
{
	public class DocumentStatus : RequestResult
    {
        #region Public Properties

        public string PortalState { get; private set; }
        public string PortalStateDescription { get; private set; }

        public bool HasMessages { get; private set; }
        public string DeliveryTag { get; private set; }
        public string MessageType { get; private set; }
        public string MessageContent { get; private set; }
        public string CompanyNumber { get; private set; }
        public DateTime TimestampReceived { get; private set; }
        #endregion

        #region Public Methods
        public void Parse(SbrAnnouncementService.getAnnouncementsProcessResponse response)
		{
			ExtractAnnouncementProcessResponseFields(response);
		}

		public void SetError(string errorMessage, string errorCode)
		{
			HasFault = true;
			FaultMessage = errorMessage;
			FaultCode = errorCode;
		}

        public void SetState(string portalState, string portalStateDescription)
        {
            PortalState = portalState;
            PortalStateDescription = portalStateDescription;
        }
        #endregion

        #region Private Methods
        private void ExtractAnnouncementProcessResponseFields(SbrAnnouncementService.getAnnouncementsProcessResponse response)
        {
            // A null response, a null return array or an empty array leaves every message field
            // untouched, so HasMessages keeps its default of false.
            if (response != null && response.@return != null && response.@return.Length > 0)
            {
                SbrAnnouncementService.AnnouncementResult announcementResult = GetMostRecentAnnouncementResult(response.@return);

                // Null here means no entry had a timestamp, because
                // GetMostRecentAnnouncementResult filters those out before choosing.
                if (announcementResult == null)
                {
                    HasMessages = false;
                    return;
                }

                HasMessages = true;
                DeliveryTag = announcementResult.deliveryTag;
                MessageContent = announcementResult.messageContent;
                MessageType = announcementResult.messageType;
                CompanyNumber = announcementResult.companyNumber;
                // The chosen entry always has a value here, since the filter kept only entries
                // whose timestamp is both specified and non-null.
                TimestampReceived = (DateTime)announcementResult.timeStampReceived;
                PiTag = announcementResult.piTag;
                SbrReferenceTag = announcementResult.referenceTag;
                // Removes the company number from the reference tag and throws SbrPortalException
                // if more than ten characters remain.
                UniqueSbrReferenceNumber = ExtractUniqueSbrReferenceNumber(SbrReferenceTag, announcementResult.companyNumber);
            }
        }

        private static SbrAnnouncementService.AnnouncementResult GetMostRecentAnnouncementResult(SbrAnnouncementService.AnnouncementResult[] announcementResults)
        {
            // Sorts ascending and takes the last entry, so the newest timestamp wins. For example,
            // entries at 10:00, 12:00 and 11:00 yield the 12:00 entry. Because LINQ ordering is
            // stable, the later of two equal timestamps in the input wins.
            var results = from ar in announcementResults.ToList()
                          where ar.timeStampReceivedSpecified && ar.timeStampReceived.HasValue
                          orderby ar.timeStampReceived
                          select ar;
            return results.LastOrDefault<SbrAnnouncementService.AnnouncementResult>();
        }
        #endregion

    }
}
