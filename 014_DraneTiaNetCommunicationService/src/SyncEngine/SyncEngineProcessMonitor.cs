using System;
using System.Collections.Generic;
using System.Linq;
using Galbemex.SyncEngine.Host.Data;
using DraneTia.Shared.Utility.DependencyInjection;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
    /// <summary>Monitors ongoing import/export process in SyncEngine.</summary>
    [Service]
    public sealed class SyncEngineProcessMonitor : ISyncEngineProcessMonitor
    {
        /// <summary>Implementation of statuses on the Verify and Import menu.</summary>
        private IDictionary<string, IDictionary<string, Notification>> _runningOperationPerCompany;

        /// <summary>Initializes a new instance of the <see cref="SyncEngineProcessMonitor"/> class.</summary>
        public SyncEngineProcessMonitor()
        {
            // Keyed by organisation number, then by operation id. A null value means that
            // operation is still running.
            _runningOperationPerCompany = new Dictionary<string, IDictionary<string, Notification>>();
        }

        /// <summary>
        /// Resets the company.
        /// </summary>
        /// <param name="company">The company.</param>
        public void ResetCompany(Company company)
        {
            // The lock object is static, so all instances share one lock even though each holds
            // its own dictionary.
            lock (_operationsLock)
            {
                if (_runningOperationPerCompany.ContainsKey(company.OrganisationNumber))
                {
                    // The inner dictionary is cleared but kept, so the company key stays present.
                    _runningOperationPerCompany[company.OrganisationNumber].Clear();                    
                }
            }
        }

        /// <summary>
        /// Adds the running process for company.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="processId">The process identifier.</param>
        public void AddRunningProcessForCompany(Company company, string processId)
        {
            lock (_operationsLock)
            {
                if (!_runningOperationPerCompany.ContainsKey(company.OrganisationNumber))
                {
                    _runningOperationPerCompany.Add(company.OrganisationNumber, new Dictionary<string, Notification>());
                }

                // Dictionary.Add throws ArgumentException if the same process id is added twice
                // for a company.
                _runningOperationPerCompany[company.OrganisationNumber].Add(processId, null);
            }
        }

        /// <summary>
        /// Updates the status of process.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="notification">The notification.</param>
        public void UpdateStatusOfProcess(Company company, Notification notification)
        {
            if (notification == null) { throw new ArgumentNullException("notification"); }

            lock (_operationsLock)
            {
                //// Nothing expected after the first notification.
                if (_runningOperationPerCompany.ContainsKey(company.OrganisationNumber) &&
                   _runningOperationPerCompany[company.OrganisationNumber].ContainsKey(notification.OperationId) &&
                   _runningOperationPerCompany[company.OrganisationNumber][notification.OperationId] == null)
                {
                    // Only the first notification for a registered operation is kept; later ones
                    // and ones for unknown operation ids are ignored.
                    _runningOperationPerCompany[company.OrganisationNumber][notification.OperationId] = notification;
                }
            }
        }

        /// <summary>
        /// Gets the status of company.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <returns>Once all operations have finished, the first notification that is not done, or else the first one; otherwise null.</returns>
        public Notification GetStatusOfCompany(Company company)
        {
            lock (_operationsLock)
            {
                Notification statusToBeReturned = null;
                if (_runningOperationPerCompany.ContainsKey(company.OrganisationNumber))
                {
                    //// Only when nothing is running anymore, display the result.
                    if (!_runningOperationPerCompany[company.OrganisationNumber].Any(p => p.Value == null))
                    {
                        //// If there is at least one error notification, return that first.
                        statusToBeReturned = _runningOperationPerCompany[company.OrganisationNumber].Select(p => p.Value).FirstOrDefault(p => p.NotificationData.Code != "OperationDone");
                        
                        //// If not, return the first operation.
                        if (statusToBeReturned == null)
                        {
                            // With an empty but present entry this is a default pair, so the
                            // result is null.
                            statusToBeReturned = _runningOperationPerCompany[company.OrganisationNumber].FirstOrDefault().Value;
                        }
                    }
                }

                return statusToBeReturned;
            }
        }

        /// <summary>locks activities.</summary>
        private static object _operationsLock = new object();        
    }
}
