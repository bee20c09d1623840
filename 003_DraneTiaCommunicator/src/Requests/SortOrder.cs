namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Defines how the order specified in the data are to be used.
    /// </summary>
    public enum SortOrder
    {
        /// <summary>
        /// Sort the order is ascending order
        /// </summary>
        Ascending,
        /// <summary>
        /// The order is descending (high to low, Z to A)
        /// </summary>
        Descending
    }
}
