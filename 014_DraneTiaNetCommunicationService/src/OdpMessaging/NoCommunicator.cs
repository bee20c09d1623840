using System;
using System.IO;
using System.Threading.Tasks;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// A communicator that throws an exception if used
    /// </summary>
    public sealed class NoCommunicator : CommunicatorBase
    {
        /// <summary>
        /// Controls if single sign-on is allowed.
        /// </summary>
        public override bool AllowSingleSignIn => false;

        /// <summary>
        /// Executes a request and returns the response xml.
        /// </summary>
        /// <param name="request">Request to be executed</param>
        /// <returns>Response xml</returns>
        public override string Execute(IRequest request)
        {
            // Requests built with this communicator are never meant to be executed directly.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the full attachment path from a attachment path.
        /// </summary>
        /// <param name="attachmentPath">Path to full attachment path for.</param>
        /// <returns>Full attachment path.</returns>
        public override string GetFullAttachmentPath(string attachmentPath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Path to response attachments.
        /// </summary>
        public override string ResponseAttachmentsPath => string.Empty;

        /// <summary>
        /// Save response attachment to attachment directory
        /// </summary>
        /// <param name="attachment">Attachment stream</param>
        /// <returns>Attachment file name that can be appended to the </returns>
        public override string SaveAttachment(Stream attachment)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Executes a request and returns the response xml.
        /// </summary>
        /// <param name="request">Request to be executed</param>
        /// <returns>Response xml</returns>
        public override Task<string> ExecuteAsync(IRequest request)
        {
            throw new NotSupportedException();
        }
    }
}
