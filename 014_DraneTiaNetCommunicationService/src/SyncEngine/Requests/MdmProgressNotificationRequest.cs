/*
 * Writes a progress notification for one company: an MDMPROGRESSNOTIFICATIONRQ element with the
 * organisation number, country code and the notification's operation id. The notification's code
 * and description are added when notification data is present.
 */
using System;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmProgressNotificationRequest : RequestBase<MdmProgressNotificationResponse>
    {
        private MdmProgressNotificationRequest() 
        {
        }

        public Company OdpCompany { get; set; }

        public Notification Notification { get; set; }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMPROGRESSNOTIFICATIONRQ");

            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            // Notification must be set; a null one throws here.
            writer.WriteElementString("OPERATIONID", this.Notification.OperationId);
            // With no NotificationData, only the operation id is sent; the code and description
            // elements are left out entirely rather than written empty.
            if (this.Notification.NotificationData != null)
            {
                writer.WriteElementString("NOTIFICATIONCODE", this.Notification.NotificationData.Code);
                writer.WriteElementString("NOTIFICATIONDESCRIPTION", this.Notification.NotificationData.Description);
            }
            writer.WriteEndElement();
        }
    }
}
