using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
    /// <summary>
    /// Request for executing DraneTia tasks.
    /// </summary>
    public sealed class ExecuteTaskRequest : RequestBase<ExecuteTaskResponse>
    {
        /// <summary>
        /// The private constructor means instances come only from RequestFactory, as
        /// DraneTiaTasksProcessor does.
        /// </summary>
        private ExecuteTaskRequest()
        {
        }

        /// <summary>
        /// Writes the request body.
        /// </summary>
        /// <param name="writer">XmlTextWriter to which XML is written.</param>
        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // The request has only an empty EXECTASKRQ element; the request type carries its whole
            // meaning.
            writer.WriteStartElement("EXECTASKRQ");
            writer.WriteEndElement();
        }
    }
}
