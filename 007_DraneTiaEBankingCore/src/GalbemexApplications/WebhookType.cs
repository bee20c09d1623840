/*
 * Webhook event kinds: registration changes, received transactions, bank order status changes.
 */
namespace DraneTia.EBanking.Core.GalbemexApplications;

public enum WebhookType
{
    RegistrationChanges,
    TransactionReceived,
    BankOrderStatusChanged
}
