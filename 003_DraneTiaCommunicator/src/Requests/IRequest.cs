using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
    /// <summary>Base request type to communicate with DraneTia.</summary>
    public interface IRequest
    {
        /// <summary>
        /// Gets or sets the signing certificate.
        /// </summary>
        /// <value>The signing certificate.</value>
        X509Certificate2 SigningCertificate { get; set; }

        /// <summary>
        /// Gets the attachments.
        /// </summary>
        /// <value>The attachments.</value>
        IEnumerable<Attachment> Attachments { get; }

        /// <summary>
        /// Name to provide to BOS as the login user name to sign in.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Existing Interface")]
        string LoginUserName { get; set; }

        /// <summary>
        /// Password to validate the login identification .
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Existing Interface")]
        string LoginPassword{ get; set; }

        /// <summary>
        /// Impersonated user ID to send along in the request.  This user id must be
        /// defined in DraneTia to allow the request to be processed.
        /// </summary>
        string ImpersonateUserId { get; set; }

        /// <summary>
        /// Does this request not require an administration or company code to be specified. When true, the user will be signed into the default database (ADMIN).
        /// </summary>
        /// <value><c>true</c> if [system request]; otherwise, <c>false</c>.</value>
        bool SystemRequest { get; set; }

        /// <summary>
        /// Gets whether this request uses impersonation.
        /// </summary>
        /// <value><c>true</c> if using impersonation; otherwise, <c>false</c>.</value>
        bool UseImpersonation{get;}

        /// <summary>
        /// Administration code to sign into
        /// </summary>
        string Administration { get; set; }

        /// <summary> Company code to sign into. </summary>
        string Company { get; set; }

        /// <summary> Date in which transactions occur (if empty, current system date is used. </summary>
        DateTime BookDate { get; set; }

        /// <summary>
        /// Maximum wait time (in seconds) to receive this request
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// What to do when an error happens.  This has no impact in communicating with BOS, but is used by several import and export services and must be maintained here to allow 'requestless' activity which does
        /// not inherit from this request type.
        /// </summary>
        /// <seealso cref="ErrorBehavior"/>
        ErrorBehavior ErrorBehavior { get; set; }

        /// <summary> 
        /// Calling application id.  Permits individual calling applications to be identified for
        /// statistics and response use.
        /// </summary>
        string ApplicationId { get; set; }

        /// <summary>
        /// Adds an attachment to the request.
        /// </summary>
        /// <param name="pathToFile">Full path and file name to supply</param>
        /// <returns>Location supplied to the server (and replaced in the XML by the
        /// server)</returns>
        string AddAttachment(string pathToFile);

        /// <summary>
        /// Adds an attachment to the request.
        /// </summary>
        /// <param name="attachment">The attachment stream.</param>
        /// <returns>Location supplied to the server (and replaced in the XML by the
        /// server).</returns>
        /// <remarks>The attachment stream is copied into a file and then the file is supplied
        /// here.</remarks>
        string AddAttachment(Stream attachment);

        /// <summary>
        /// Adds the type specific version of the request to the
        /// the supplied XML writer.
        /// </summary>
        /// <param name="writer">Where to put the request</param>
        void GetRequestBody(XmlWriter writer);
    }
}
