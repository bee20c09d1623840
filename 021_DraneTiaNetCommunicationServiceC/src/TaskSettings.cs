/*
 * Single-flag body that UpdateTaskSettings sends by PUT to the tasksettings route.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class TaskSettings
    {
        public bool ProcessTasks { get; set; }
    }
}
