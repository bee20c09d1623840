namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Outcome of <see cref="CommunicationServiceClient.CanConnect"/>.
    /// </summary>
    public enum AcsConnectResult
    {
        ConnectionSuccessful,
        ConnectionFailed,
        WrongVersion,
        WrongSerialNumber,
    }
}
