namespace DraneTia.EBanking.Core.Registration;

/// <summary>
/// Pending is 0, so a new registration starts as pending.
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
    /// Work can still be done on the end-user server, but not exchanged with the bank.
    /// </summary>
    Canceled,
    /// <summary>
    /// Subscription was blocked, but there's no cancelled mail received. There's a solution in client code.
    /// </summary>
    Blocked
}
