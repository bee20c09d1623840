namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
    /// <summary>
    /// TaskSettings class for updating DraneTia task settings.
    /// </summary>
    public class TaskSettings
    {
        /// <summary>
        /// The value indicating whether or not the CS service should process tasks.
        /// </summary>
        public bool ProcessTasks { get; set; }
    }
}
