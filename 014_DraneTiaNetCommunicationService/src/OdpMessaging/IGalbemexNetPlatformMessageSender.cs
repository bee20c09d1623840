/*
 * Contract that sends one integration message and returns an array of strings.
 */
namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    using Galbemex.Services.OPGateway.Shared;

    public interface IGalbemexNetPlatformMessageSender
    {
        string[] SendMessage(IntegrationMessage message);
    }
}
