/*
 * Two-state blocked flag; Unblocked is zero, so it is the default.
 */
namespace DraneTia.EBanking.Core.Registration;

public enum BlockedStatus
{
    Unblocked,
    Blocked,
}
