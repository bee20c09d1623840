namespace DraneTia.EBanking.Core.BackOffice
{
    /// <summary>
    /// Create a new shared installation.
    /// </summary>
    public class SharedInstallationDto
    {
        public string SubscriptionNumber { get; set; }
        public string Description { get; set; }
        public bool InstallationActive { get; set; }
    }
}
