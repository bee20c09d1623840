namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// This is the per-user counterpart of UserGroupResult, keyed by UserName.
    /// </summary>
    public class UserResult
    {
        public string UserName { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsDeleted { get; set; }
        public string ErrorMessage { get; set; }
    }
}
