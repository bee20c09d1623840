/*
 * Activation states; Pending is member zero, so an unset value reads as Pending.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

public enum ActivationStatus
{
    Pending,
    Active,
    Canceled,
    Blocked
}
