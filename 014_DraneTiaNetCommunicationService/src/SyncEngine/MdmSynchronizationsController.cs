using System.Net;
using System.Net.Http;
using System.Web.Http;
using DraneTia.Net.CommunicationService.OdpMessaging;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
	/// <summary>
	/// Controller for MDM synchronization operations.
	/// </summary>
	public sealed class MdmSynchronizationsController : ApiController
	{
		/// <summary>
		/// Holds a reference to an instance of <see cref="IDraneTiaMdmSynchronizer"/>.
		/// </summary>
		private IDraneTiaMdmSynchronizer _draneTiaMdmSynchronizer;

		/// <summary>
		/// Constructs an instance of <see cref="MdmSynchronizationsController"/>.
		/// </summary>
		/// <param name="draneTiaMdmSynchronizer">The <see cref="IDraneTiaMdmSynchronizer"/> implementation to operate on.</param>
		public MdmSynchronizationsController(IDraneTiaMdmSynchronizer draneTiaMdmSynchronizer)
		{
			// The controller is built per request by the resolver; the synchronizer it receives is
			// shared.
			if (draneTiaMdmSynchronizer == null)
			{
				throw new System.ArgumentNullException(nameof(draneTiaMdmSynchronizer));
			}

			_draneTiaMdmSynchronizer = draneTiaMdmSynchronizer;
		}

		/// <summary>
		/// (Trigger an) Perform(ing) the synchronization of MDM data to the cloud.
		/// </summary>
		[HttpPost]
		public void StartSynchronization()
		{
			try
			{
				// Returns as soon as the timer is rescheduled; the sync itself runs afterwards on
				// the timer thread.
				_draneTiaMdmSynchronizer.TriggerSynchronization();
			}
			catch (System.InvalidOperationException exception)
			{
				// Only a host that is not running maps to 400 with the message; other exceptions
				// pass through unchanged.
				throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest, new ErrorData { ErrorMessage = exception.Message }));
			}
		}
	}
}
