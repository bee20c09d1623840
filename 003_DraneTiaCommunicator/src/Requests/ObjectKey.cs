using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Returns the key to the object added to AView.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct ObjectKey
    {
        /// <summary>
        /// Object's key value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string Key;
        /// <summary>
        /// Expression used the key the object (if set)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string Expression;
        /// <summary>
        /// Permit arbitrary user supplied tag to be set
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string Tag;
    }
}
