using System;
using System.Web.Http;

namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
    /// <summary>
    /// A web API controller for DraneTia task settings.
    /// </summary>
    public sealed class TaskSettingsController : ApiController
    {
        private IDraneTiaTasksProcessor _draneTiaTasksProcessor;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="draneTiaTasksProcessor">Processor for processing tasks.</param>
        public TaskSettingsController(IDraneTiaTasksProcessor draneTiaTasksProcessor)
        {
            if (draneTiaTasksProcessor == null)
            {
                throw new ArgumentNullException("draneTiaTasksProcessor");
            }

            _draneTiaTasksProcessor = draneTiaTasksProcessor;
        }

        /// <summary>
        /// Updates task settings.
        /// </summary>
        /// <param name="taskSettings">Task settings to update.</param>
        [HttpPut]
        public void UpdateTaskSettings(TaskSettings taskSettings)
        {
            // A null body throws ArgumentNullException, which Web API returns as a server error,
            // not a 400.
            if (taskSettings == null)
            {
                throw new ArgumentNullException("taskSettings");
            }

            // Start and Stop both ignore repeat calls, so sending the same setting twice does
            // nothing more.
            if (taskSettings.ProcessTasks)
            {
                _draneTiaTasksProcessor.Start();
            }
            else
            {
                _draneTiaTasksProcessor.Stop();
            }
        }
    }
}
