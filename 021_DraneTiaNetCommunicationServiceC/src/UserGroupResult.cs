namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// This is the per-group outcome, with two independent flags; nothing here keeps them
    /// exclusive.
    /// </summary>
    public class UserGroupResult
    {
        public string Name { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsDeleted { get; set; }
        public string ErrorMessage { get; set; }
    }
}
