using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Type of action to execute when importing.  When insert/update is specified then an existing transaction
    /// is searched for the same identifying information (determined by the interface).  If found then an 
    /// existing transaction is updated.  Otherwise, the transaction is inserted.
    /// </summary>
    public enum UpdateDataSetRequestActionType
    {
        /// <summary>
        /// Inserts or updates the data.
        /// </summary>
        UpdateInsert,

        /// <summary>
        /// Updates the data.
        /// </summary>
        Update,

        /// <summary>
        /// Inserts the data.
        /// </summary>
        Insert
    }
}
