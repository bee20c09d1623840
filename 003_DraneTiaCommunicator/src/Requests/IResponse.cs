using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Basic response type.
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// Gets or sets the application ID.
        /// </summary>
        /// <value>The application ID.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        string ApplicationID { get; }
        
        /// <summary>
        /// Errors returned from the execution of this transaction
        /// </summary>
        ErrorInformationCollection Errors { get; }
        
        /// <summary>
        /// Gets the warnings.
        /// </summary>
        /// <value>The warnings.</value>
        ErrorInformationCollection Warnings { get; }

        /// <summary>
        /// Time the record was processed at the server
        /// </summary>
        DateTime ProcessTime { get; }

        /// <summary>
        /// The request supplied.
        /// </summary>
        object Request{get;}

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        string Version { get; }
    }
}
