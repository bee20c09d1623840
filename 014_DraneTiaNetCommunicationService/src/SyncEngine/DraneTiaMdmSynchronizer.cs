using DraneTia.Net.CommunicationService.SyncEngine.Requests;
using DraneTia.Shared.Logging;
using DraneTia.Shared.Utility.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
	/// <summary>
	/// Service implementing the logic that polls DraneTia for changes and relay them to the underlying SyncEngine.
	/// </summary>
	[Service]
	public sealed class DraneTiaMdmSynchronizer : IDraneTiaMdmSynchronizer, IDisposable
	{
		/// <summary>
		/// Holds data pertinent to the SyncEngine implementation.
		/// </summary>
		private ISyncEngineHost _syncEngineHost;

		/// <summary>
		/// Holds the implementation of <see cref="IDraneTiaRequestExecuter"/>.
		/// </summary>
		private IDraneTiaRequestExecuter _draneTiaRequestExecuter;

		/// <summary>
		/// Holds the <see cref="ISyncEngineProcessMonitor"/> implementation.
		/// </summary>
		private ISyncEngineProcessMonitor _syncEngineProcessMonitor;

		/// <summary>
		/// Timer responsible for initiating the synchronization towards DraneTia and cloud backends.
		/// </summary>
		private Timer _synchronizationStartTimer;

		/// <summary>
		/// Ensures only one synchronization runs at a time.
		/// </summary>
		private readonly object _synchronizationLock = new object();

		/// <summary>
		/// Constructs an instance of <see cref="DraneTiaMdmSynchronizer"/>.
		/// </summary>
		/// <param name="syncEngineHost">Holds data pertinent to the SyncEngine implementation.</param>
		/// <param name="draneTiaRequestExecuter">The <see cref="IDraneTiaRequestExecuter"/> implementation.</param>
		/// <param name="syncEngineProcessMonitor">The <see cref="ISyncEngineProcessMonitor"/> implementation.</param>
		public DraneTiaMdmSynchronizer(ISyncEngineHost syncEngineHost, IDraneTiaRequestExecuter draneTiaRequestExecuter, ISyncEngineProcessMonitor syncEngineProcessMonitor)
		{
			if (syncEngineHost == null)
			{
				throw new ArgumentNullException(nameof(syncEngineHost));
			}
			else if (draneTiaRequestExecuter == null)
			{
				throw new ArgumentNullException(nameof(draneTiaRequestExecuter));
			}
			else if (syncEngineProcessMonitor == null)
			{
				throw new ArgumentNullException(nameof(syncEngineProcessMonitor));
			}

			_syncEngineHost = syncEngineHost;
			_draneTiaRequestExecuter = draneTiaRequestExecuter;
			_syncEngineProcessMonitor = syncEngineProcessMonitor;
		}

		/// <inheritdoc />
		public void Start()
		{
			// The engine host starts before the timer so the first tick finds it running.
			_syncEngineHost.Start();

			// The timer is created once; calling Start again restarts the host but keeps the
			// existing timer.
			if (_synchronizationStartTimer == null)
			{
				// The first poll runs one minute after start, then repeats every
				// MdmSynchronizationInterval.
				_synchronizationStartTimer = new Timer(Synchronize, null, TimeSpan.FromMinutes(1), Properties.Settings.Default.MdmSynchronizationInterval);
			}
		}

		/// <inheritdoc />
		public void Stop()
		{
			if (_synchronizationStartTimer != null)
			{
				// Halts further callbacks before disposing; a callback already running may still
				// finish.
				_synchronizationStartTimer.Change(-1, -1);
				_synchronizationStartTimer.Dispose();
				_synchronizationStartTimer = null;
			}

			_syncEngineHost.Stop();
		}

		/// <inheritdoc />
		public void TriggerSynchronization()
		{
			// Also guards against a null timer: after Stop the host is not started, so the timer
			// is never touched.
			if (!_syncEngineHost.IsStarted)
			{
				throw new InvalidOperationException(Properties.Resources.ExceptionSyncEngineNotRunning);
			}

			// Pulls the next tick forward to almost immediately and restarts the regular interval
			// from there.
			_synchronizationStartTimer.Change(TimeSpan.FromMilliseconds(1), Properties.Settings.Default.MdmSynchronizationInterval);
		}

		/// <inheritdoc />
		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// Initiates the process of getting data from DraneTia and synchronizing it out.
		/// </summary>
		/// <param name="state">Ignored.</param>
		private void Synchronize(object state)
		{
			// Runs on a thread-pool thread; an exception escaping here would end the process, so
			// every failure is logged instead.
			lock (_synchronizationLock)
			try
			{
				// Ticks that arrive before the engine host is running are skipped, not queued.
				if (_syncEngineHost.IsStarted)
				{
					IEnumerable<MdmCompany> changedCompanies = GetChangedCompaniesFromDraneTia();
					SyncChangedCompanies(changedCompanies);
				}
				else
				{
					MessageLogger.LogInformation(Properties.Resources.MdmSynchronizationSkippedSyncEngineNotYetActive);
				}
			}
			catch (Exception exception)
			{
				MessageLogger.LogError(string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.ExceptionMdmSynchronizationFailed, exception.Message));
			}
		}

		/// <summary>
		/// Goes through each company that has changed and handles it.
		/// </summary>
		/// <param name="changedCompanies">A collection of <see cref="MdmCompany"/> instances with changes.</param>
		private void SyncChangedCompanies(IEnumerable<MdmCompany> changedCompanies)
		{
			foreach (MdmCompany changedCompany in changedCompanies)
			{
				Company syncEngineCompany = ConvertToSyncEngineCompany(changedCompany);

				// Types must be registered with the engine before any change of that type is
				// processed.
				foreach (string masterDataType in changedCompany.MasterDataTypes)
				{
					_syncEngineHost.RegisterType(syncEngineCompany, masterDataType);
				}

				IMdmChangedDataResponse changedData = GetCompanyChangedDataFromDraneTia(syncEngineCompany);

				// Clears earlier process state so the aggregated status reflects only this run's
				// processes.
				_syncEngineProcessMonitor.ResetCompany(syncEngineCompany);

				if (changedData.Changes.Any())
				{
					// One engine process per entity type; for example, five changes over two types
					// start two processes.
					IGrouping<string, SyncChange>[] changesGroupedByType = changedData.Changes.GroupBy(c => c.EntityId.Type).ToArray();
					foreach (IGrouping<string, SyncChange> changeSubset in changesGroupedByType)
					{
						_syncEngineProcessMonitor.AddRunningProcessForCompany(syncEngineCompany, _syncEngineHost.Process(syncEngineCompany, changeSubset.ToArray()));
					}
				}

				// Restores go through one process each, after the grouped changes.
				foreach (RestoreChange restore in changedData.Restores)
				{
					_syncEngineProcessMonitor.AddRunningProcessForCompany(syncEngineCompany, _syncEngineHost.Process(syncEngineCompany, restore));
				}
			}
		}

		/// <summary>
		/// Converts between an DraneTia and a SE <see cref="Company"/>.
		/// </summary>
		/// <param name="changedCompany">An instance of <see cref="MdmCompany"/>.</param>
		/// <returns>An instance of <see cref="Company"/>.</returns>
		private static Company ConvertToSyncEngineCompany(MdmCompany changedCompany)
		{
			return new Company
			{
				CountryCode = changedCompany.CountryCode,
				OrganisationNumber = changedCompany.OrganizationNumber
			};
		}

		/// <summary>
		/// Executes a request to get all changes from DraneTia.
		/// </summary>
		/// <returns>A collection of <see cref="MdmCompany"/> instances.</returns>
		private IEnumerable<MdmCompany> GetChangedCompaniesFromDraneTia()
		{
			MdmChangedCompaniesRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmChangedCompaniesRequest, MdmChangedCompaniesResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;

			IMdmChangedCompaniesResponse response = _draneTiaRequestExecuter.ExecuteMdmChangedCompaniesRequest(dataRequest);
			return response.ChangedCompanies;
		}

		/// <summary>
		/// Fetches the changed entities for a specific company.
		/// </summary>
		/// <param name="company">The company that the changes belong to.</param>
		/// <returns>An instance of <see cref="IMdmChangedDataResponse"/> holding the response data.</returns>
		private IMdmChangedDataResponse GetCompanyChangedDataFromDraneTia(Company company)
		{
			MdmChangedDataRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmChangedDataRequest, MdmChangedDataResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			IMdmChangedDataResponse response = _draneTiaRequestExecuter.ExecuteMdmChangedDataRequest(dataRequest);
			return response;
		}
	}
}
