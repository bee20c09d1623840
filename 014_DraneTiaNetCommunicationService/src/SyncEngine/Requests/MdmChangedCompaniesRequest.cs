/*
 * Writes the body of the changed-companies request: a single empty MDMCHNGDCOMPRQ element, because
 * this request carries no parameters. Throws ArgumentNullException when no writer is given.
 */
using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmChangedCompaniesRequest : RequestBase<MdmChangedCompaniesResponse>
    {
        private MdmChangedCompaniesRequest()
        {
        }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMCHNGDCOMPRQ");
            writer.WriteEndElement();
        }
    }
}
