/*
 * Wraps the injected message sender with one method per request kind, and each method rejects a
 * null request and otherwise forwards it unchanged. The synchronizer in this document calls the
 * two MDM methods. The sender's result is handed back as the response interface the caller
 * expects, so callers never see the concrete response type.
 */
using DraneTia.Net.CommunicationService.DataStorage.Requests;
using DraneTia.Net.CommunicationService.SyncEngine.Requests;
using DraneTia.Shared.Utility.DependencyInjection;
using System;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
	/// <summary>
	/// Implementation of <see cref="IDraneTiaRequestExecuter"/> that communicates with DraneTia.
	/// </summary>
	[Service]
	public sealed class DraneTiaRequestExecuter : IDraneTiaRequestExecuter
	{
		/// <summary>
		/// Holds a reference to an instance of <see cref="IDraneTiaMessageSender"/>.
		/// </summary>
		private IDraneTiaMessageSender _draneTiaMessageSender;

		/// <summary>
		/// Constructs an instance of <see cref="DraneTiaRequestExecuter"/>.
		/// </summary>
		/// <param name="draneTiaMessageSender">The <see cref="IDraneTiaMessageSender"/> implementation.</param>
		public DraneTiaRequestExecuter(IDraneTiaMessageSender draneTiaMessageSender)
		{
			// Stored once and shared by every execute method below.
			if (draneTiaMessageSender == null)
			{
				throw new ArgumentNullException(nameof(draneTiaMessageSender));
			}

			_draneTiaMessageSender = draneTiaMessageSender;
		}

		/// <inheritdoc />
		public IVlsLicenseInformationResponse ExecuteVlsLicenseInformationRequest(VlsLicenseInformationRequest request)
		{
			// A null request throws here rather than reaching the sender.
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			// No request fields are set here; callers such as the synchronizer set SystemRequest
			// and OdpCompany before calling.
			return _draneTiaMessageSender.SendMessage(request);
		}

		/// <inheritdoc />
		public IMdmChangedCompaniesResponse ExecuteMdmChangedCompaniesRequest(MdmChangedCompaniesRequest request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			// The changed-companies response is returned without inspection; the synchronizer
			// reads its ChangedCompanies.
			return _draneTiaMessageSender.SendMessage(request);
		}

		/// <inheritdoc />
		public IMdmChangedDataResponse ExecuteMdmChangedDataRequest(MdmChangedDataRequest request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			// The synchronizer reads Changes and Restores from this response for one company.
			return _draneTiaMessageSender.SendMessage(request);
		}

		/// <inheritdoc />
		public IDataStorageDataTypesResponse ExecuteDataStorageDataTypesRequest(DataStorageDataTypesRequest request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			return _draneTiaMessageSender.SendMessage(request);
		}

		/// <inheritdoc />
		public IDataStorageDataTypeDataResponse ExecuteDataStorageDataTypeDataRequest(DataStorageDataTypeDataRequest request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			return _draneTiaMessageSender.SendMessage(request);
		}

		/// <inheritdoc />
		public void ExecuteDataStorageResultRequest(DataStorageResultRequest request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			// Unlike the other methods, the response is dropped, so this one returns nothing.
			_draneTiaMessageSender.SendMessage(request);
		}
	}
}
