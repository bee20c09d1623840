using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Indicates the use of the user ID given as part of a message.  Specifies how a particular service or
    /// API will use a User ID that is supplied by a calling system/application.  This value has
    /// no impact when used with Shell Scripts.  It is used when in the import process to block a service
    /// from accepting a user from the calling system.
    /// </summary>
    public enum UserFromMessage
    {
        /// <summary>
        /// Use the value in user passed.
        /// </summary>
        Use,
        /// <summary>
        /// User location is mandatory (import to work).
        /// </summary>
        Mandatory,
        /// <summary>
        /// User is not used from the message set.
        /// </summary>
        NotUsed,
        /// <summary>
        /// User is ignored (some other trusted source of the user is used - Web Services with No
        /// passwords.)
        /// </summary>
        Ignore
    }
}
