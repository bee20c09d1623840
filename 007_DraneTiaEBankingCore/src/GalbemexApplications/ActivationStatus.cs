namespace DraneTia.EBanking.Core.GalbemexApplications
{
    /// <summary>
    /// Values 0 to 3 match the Registration status enum; a cast between the two is only meaningful
    /// for those four.
    /// </summary>
    public enum ActivationStatus
    {
        /// <summary>
        /// Pending the EBanking agreement to be confirmed by the bank.
        /// </summary>
        Pending,
        /// <summary>
        /// Project has been activated on the end-user server.
        /// </summary>
        Active,
        /// <summary>
        /// Subscription has been stopped at the bank.
        /// 
        /// Work can still be done on the end-user server, but not exchanged with the bank.
        /// </summary>
        Canceled,
        /// <summary>
        /// Subscription was blocked, but there's no cancelled mail received.
        /// There's a solution in client code.
        /// </summary>
        Blocked,

        /// <summary>
        /// Values 4 to 6 have no counterpart in the Registration status enum.
        /// </summary>
        InActive,
        NotFound,
        Unknown
    }
}
