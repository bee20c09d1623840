using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Indicates the use of the Administration given as part of a message.  Specifies how a particular service or
    /// API will use an administration code that is provided by a calling system/application.  This value has
    /// no impact when used with Shell Scripts.  It is used when in the import process to block a service
    /// from accepting an administration from the calling system.
    /// </summary>
    public enum AdminFromMessage
    {
        /// <summary>
        /// Use the value in administration passed
        /// </summary>
        Use,
        /// <summary>
        /// Admin location is mandatory
        /// </summary>
        Mandatory,
        /// <summary>
        /// Administration is not used from the message
        /// </summary>
        NotUsed,
        /// <summary>
        /// Administration is ignored.
        /// </summary>
        Ignore
    }
}
