using DraneTia.Net.CommunicationService.SyncEngine.Requests;
using System;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.Host;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
	/// <summary>
	/// Implementation of <see cref="INotify"/>.
	/// </summary>
	public sealed class Notify : INotify
	{
		/// <summary>
		/// Holds a reference to an instance of <see cref="IDraneTiaMessageSender"/>.
		/// </summary>
		private IDraneTiaMessageSender _draneTiaMessageSender;

		/// <summary>
		/// Holds the <see cref="ISyncEngineProcessMonitor"/> implementation.
		/// </summary>
		private ISyncEngineProcessMonitor _syncEngineProcessMonitor;

		/// <summary>
		/// Constructs an instance of <see cref="Notify"/>.
		/// </summary>
		/// <param name="draneTiaMessageSender">The <see cref="IDraneTiaMessageSender"/> implementation.</param>
		/// <param name="syncEngineProcessMonitor">The <see cref="ISyncEngineProcessMonitor"/> implementation.</param>
		public Notify(IDraneTiaMessageSender draneTiaMessageSender, ISyncEngineProcessMonitor syncEngineProcessMonitor)
		{
			if (draneTiaMessageSender == null)
			{
				throw new ArgumentNullException(nameof(draneTiaMessageSender));
			}
			else if (syncEngineProcessMonitor == null)
			{
				throw new ArgumentNullException(nameof(syncEngineProcessMonitor));
			}

			_draneTiaMessageSender = draneTiaMessageSender;
			_syncEngineProcessMonitor = syncEngineProcessMonitor;
		}

		/// <inheritdoc />
		public bool Accept(Company company, RestoreChange[] changes)
		{
			// The Accept overloads are not used by this host and throw when called.
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		public bool Accept(Company company, SyncChange[] changes)
		{
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		public bool Accept(Company company, ResyncChange[] changes)
		{
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		public void Notification(Company company, Notification notification)
		{
			if (notification == null)
			{
				throw new ArgumentNullException(nameof(notification));
			}

			// The process status is recorded first so the aggregate read next includes this
			// notification.
			_syncEngineProcessMonitor.UpdateStatusOfProcess(company, notification);

			// A null aggregate means there is nothing to report yet, so DraneTia gets no
			// message.
			Notification effectiveNotification = _syncEngineProcessMonitor.GetStatusOfCompany(company);
			if (effectiveNotification != null)
			{
				SendSyncResultToDraneTia(company, effectiveNotification);
			}
		}

		/// <summary>
		/// Retrieves the current status of all sync processes and aggregates it to a single notification, then sends it to DraneTia.
		/// </summary>
		/// <param name="company">The company that data is gathered for.</param>
		/// <param name="effectiveNotification">An instance of <see cref="Notification"/>.</param>
		private void SendSyncResultToDraneTia(Company company, Notification effectiveNotification)
		{
			// Sends the aggregated status of all processes of the company, not the single incoming
			// notification.
			MdmProgressNotificationRequest request = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmProgressNotificationRequest, MdmProgressNotificationResponse>(new OdpMessaging.NoCommunicator());
			request.SystemRequest = true;
			request.OdpCompany = company;

			request.Notification = effectiveNotification;

			_draneTiaMessageSender.SendMessage(request);
		}
	}
}
