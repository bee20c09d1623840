/*
 * Whether a customer's license comes through an accountant or is their own.
 */
namespace DraneTia.EBanking.Core.Registration;

public enum CustomerType
{
    AccountantLicense,
    OwnLicense
}
