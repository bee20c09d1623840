/*
 * Exposes a Web API POST action that checks synchronization settings and then, on a background
 * task, pushes data to an external data storage service. A run gets license information through
 * the request executer and signs authentication parameters with a certificate fetched over REST
 * from a local gateway. It then opens an upload session, pages through the rows of each data type
 * by LastKey, uploads each non-empty page through a generic Upload call built by reflection, and
 * commits. Two static fields shared by every controller instance let only one run proceed at a
 * time. The outcome, success or failure with the exception text, is reported back through the
 * request executer.
 */
namespace DraneTia.Net.CommunicationService.DataStorage
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Net;
	using System.Net.Http;
	using System.Net.Sockets;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	using System.Text;
	using System.Threading.Tasks;
	using System.Web.Http;
	using DraneTia.Communicator.Requests;
	using DraneTia.Net.CommunicationService.DataStorage.Requests;
	using DraneTia.Net.CommunicationService.OdpMessaging;
	using DraneTia.Net.CommunicationService.SyncEngine;
	using DraneTia.Net.CommunicationService.SyncEngine.Requests;
	using DraneTia.Shared.Logging;
	using Newtonsoft.Json;
	using RestSharp;
	using RestSharp.Deserializers;
	using RestSharp.Serialization.Json;
	using Galbemex.Net.DataLake.Client.SecurityModels;

	/// <summary>
	/// Sync controller for data storage data transmissions.
	/// </summary>
	public sealed class DataStorageSynchronizationsController : ApiController
	{
		/// <summary>
		/// Lock object, used for thread safety.
		/// </summary>
		private static object _synchronizationLock = new object();

		/// <summary>
		/// Synchronization is currently running.
		/// </summary>
		private static bool _isSyncRunning = false;

		/// <summary>
		/// A request executer for DraneTia requests
		/// </summary>
		private IDraneTiaRequestExecuter _draneTiaRequestExecuter;

		/// <summary>
		/// A rest client factory.
		/// </summary>
		private IRestClientFactory _restClientFactory;

		/// <summary>
		/// Creates a new upload manager for each synchronization run; the using block in
		/// SynchronizeDataWithDataStorage disposes it when the run ends.
		/// </summary>
		private IUploadManagerFactory _uploadManagerFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataStorageSynchronizationsController" /> class.
		/// </summary>
		/// <param name="draneTiaRequestExecuter">The dranetia request executer.</param>
		/// <param name="restClientFactory">The rest client factory.</param>
		/// <param name="uploadManagerFactory">The upload manager factory.</param>
		/// <exception cref="ArgumentNullException">draneTiaRequestExecuter or uploadManagerFactory</exception>
		public DataStorageSynchronizationsController(IDraneTiaRequestExecuter draneTiaRequestExecuter, IRestClientFactory restClientFactory, IUploadManagerFactory uploadManagerFactory)
		{
			if (draneTiaRequestExecuter == null)
			{
				throw new ArgumentNullException("draneTiaRequestExecuter");
			}

			if (uploadManagerFactory == null)
			{
				throw new ArgumentNullException("uploadManagerFactory");
			}

			this._draneTiaRequestExecuter = draneTiaRequestExecuter;
			this._restClientFactory = restClientFactory;
			this._uploadManagerFactory = uploadManagerFactory;

			// ServicePointManager.SecurityProtocol is a process-wide setting, not a per-controller
			// one, and it is assigned again each time a controller is constructed.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
		}

		/// <summary>
		/// Starts synchronization.
		/// </summary>
		[HttpPost]
		public void StartSynchronization(DataStorageSynchronizationSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// Settings come from the request body; a blank company code is answered with 400 and
			// an ErrorData body before any background work starts.
			if (string.IsNullOrWhiteSpace(settings.CompanyCode))
			{
				throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest, new ErrorData() { ErrorMessage = Properties.Resources.ExceptionCompanyCodeRequired }));
			}

			// An unset DateTo deserializes to default(DateTime), which equals DateTime.MinValue,
			// so this comparison detects a missing date.
			if (settings.DateTo == DateTime.MinValue)
			{
				throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest, new ErrorData() { ErrorMessage = Properties.Resources.ExceptionDateToRequired }));
			}

			// This lock-free check gives the caller an immediate 400 while a run is active; the
			// check that decides is repeated under the lock in StartSyncWhenNotAlreadyRunning.
			if (_isSyncRunning)
			{
				throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest, new ErrorData() { ErrorMessage = Properties.Resources.ExceptionDataStorageSyncInProgress }));
			}

			// The task is not awaited, so the action returns as soon as the work is queued and the
			// HTTP caller never sees sync errors; they are logged and passed to
			// SendErrorToDraneTia instead.
			Task.Run(async () =>
			{
				try
				{
					await StartSyncWhenNotAlreadyRunning(settings);
					// Reached only when the awaited call returned without throwing.
					SendSyncComletedResultToDraneTia(settings);
				}
				catch (Exception ex)
				{
					MessageLogger.LogError(ex, Properties.Resources.ExceptionDataStorageSyncFailed);
					SendErrorToDraneTia(settings, ex);
				}
			});
		}

		/// <summary>
		/// Double-checked flag: the first read skips the lock when a run is clearly active, and the
		/// second read under the lock makes test-and-set atomic, so of two concurrent callers only
		/// one gets lockAcuired true and the other returns without syncing.
		/// </summary>
		private async Task StartSyncWhenNotAlreadyRunning(DataStorageSynchronizationSettings settings)
		{
			if (!_isSyncRunning)
			{
				var lockAcuired = false;
				lock (_synchronizationLock)
				{
					if (!_isSyncRunning)
					{
						_isSyncRunning = true;
						lockAcuired = true;
					}
				}

				if (lockAcuired)
				{
					try
					{
						await SynchronizeDataWithDataStorage(settings);
					}
					finally
					{
						// Clearing the flag in finally frees the way for the next run even when
						// synchronization throws; the exception still propagates to the caller's
						// catch.
						lock (_synchronizationLock)
						{
							_isSyncRunning = false;
						};
					}
				}
			}
		}

		/// <summary>
		/// Being internal, this can be called directly, without the running flag or the background
		/// task. The steps must stay in order: the authentication parameters are needed to create
		/// the upload manager, the session is started before any Upload, and CommitSession runs
		/// only after every data type is paged through. An exception anywhere skips the commit,
		/// while the using block still disposes the manager.
		/// </summary>
		internal async Task SynchronizeDataWithDataStorage(DataStorageSynchronizationSettings settings)
		{
			MessageLogger.LogInformation(Properties.Resources.MesasgeSynchronizationWithDataStorageStarted);
			var authenticationParameters = GetAuthenticationParameters(settings);
			MessageLogger.LogInformation(Properties.Resources.MesasgeAuthenticationParametersCollected);

			using (var uploadManager = _uploadManagerFactory.Create(authenticationParameters, new Uri(Properties.Settings.Default.DataStorageAuthenticationUrl), new Uri(Properties.Settings.Default.DataStorageTransactionApiUrl)))
			{
				await uploadManager.StartNewSession();
				// Data types are fetched once per run and uploaded in the order they are returned.
				var dataTypesResponse = GetDataTypesToUpload();

				MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MesasgeDataTypesRetrieved, dataTypesResponse.DataTypes.Count()));

				foreach (var dataType in dataTypesResponse.DataTypes)
				{
					MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MessageGettingDataTypeDataStarted, dataType));

					IDataStorageDataTypeDataResponse dataResponse = null;
					// On the first request LastKey is null because dataResponse is still null;
					// later requests pass the key from the previous page. Example: pages answering
					// (k1, more), (k2, more), (k3, no more) produce requests with null, k1 and k2,
					// and the loop ends after the third.
					do
					{
						dataResponse = GetDataOfDataType(settings, dataType, dataResponse?.LastKey);

						// An empty page uploads nothing, but the loop still obeys HasMoreData, so
						// an empty page marked as having more data leads to another request.
						if (dataResponse.Data.Any())
						{
							MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MessageDataTypeDataBatchRetrieved, dataResponse.Data.Count(), dataType));

							if (dataResponse.HasMoreData)
							{
								MessageLogger.LogInformation(Properties.Resources.MessageDataTypeDataBatchMoreData);
							}

							// The schema id is taken from the first row's type; every row in a
							// page shares one type because the response deserializes all entries
							// into the same type.
							var schemaId = GetSchemaId(dataResponse.Data);

							// Upload<T> is generic and constrained, while rows arrive as object,
							// so reflection closes the method over the runtime type of the first
							// row.
							var uploadGenericMethod = uploadManager.GetType().GetMethod("Upload").MakeGenericMethod(dataResponse.Data.First().GetType());

							// The argument must be a List of that exact type; Invoke would reject
							// a List<object> for an IEnumerable<T> parameter.
							var responseList = ConvertResultListToGenericListOfCorrectType(dataResponse);
							// Invoke returns the Task as object; casting and awaiting it makes
							// each upload finish and raise its exceptions before the next page is
							// requested. The same format id and default version strings are passed
							// for every data type.
							await (Task)uploadGenericMethod.Invoke(uploadManager, new object[] { responseList, "vismaxml", schemaId, "201803-1" });
						}
					}
					while (dataResponse.HasMoreData);
				}

				await uploadManager.CommitSession();
			}

			MessageLogger.LogInformation(Properties.Resources.MesasgeSynchronizationWithDataStorageCompleted);
		}

		/// <summary>
		/// Precondition: Data is non-empty, because the element type comes from First(); the caller
		/// reaches here only after Data.Any().
		/// </summary>
		private static IList ConvertResultListToGenericListOfCorrectType(IDataStorageDataTypeDataResponse dataResponse)
		{
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(dataResponse.Data.First().GetType()));

			foreach (var response in dataResponse.Data)
			{
				list.Add(response);
			}

			return list;
		}

		/// <summary>
		/// A public field named SchemaId is looked up first and must be a constant, since
		/// GetRawConstantValue throws for non-literal fields. Failing that, a property named
		/// SchemaId is read with a null target, which works only for a static property. When
		/// neither exists, NotSupportedException ends the run.
		/// </summary>
		private static string GetSchemaId(IEnumerable<object> data)
		{
			var sampleObject = data.First();
			var schemaIdField = sampleObject.GetType().GetField("SchemaId");

			if (schemaIdField == null)
			{
				var schemaIdProperty = sampleObject.GetType().GetProperty("SchemaId");
				if (schemaIdProperty == null)
				{
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Datatype {0} does not have a constant with the name 'SchemaId'.", sampleObject.GetType().FullName));
				}

				return (string)schemaIdProperty.GetValue(null);
			}

			return (string)schemaIdField.GetRawConstantValue();
		}

		/// <summary>
		/// Fetches one page synchronously; BookDate and DateTo both carry the settings' DateTo, and
		/// lastKey selects the page, null for the first one.
		/// </summary>
		private IDataStorageDataTypeDataResponse GetDataOfDataType(DataStorageSynchronizationSettings settings, string dataType, string lastKey)
		{
			var dataTypeRequest = RequestFactory.Instance.CreateRequest<DataStorageDataTypeDataRequest, DataStorageDataTypeDataResponse>(new NoCommunicator());
			dataTypeRequest.Company = settings.CompanyCode;
			dataTypeRequest.BookDate = settings.DateTo;
			dataTypeRequest.DataType = dataType;
			dataTypeRequest.LastKey = lastKey;
			dataTypeRequest.DateTo = settings.DateTo;

			return _draneTiaRequestExecuter.ExecuteDataStorageDataTypeDataRequest(dataTypeRequest);
		}

		/// <summary>
		/// Retrieves the authentication parameters.
		/// </summary>
		/// <returns>Authentication parameters used together with data storage.</returns>
		/// <exception cref="CommunicationServiceException">
		/// The VLS license is not activated.
		/// </exception>
		private OnPremiseAuthenticationParameters GetAuthenticationParameters(DataStorageSynchronizationSettings settings)
		{
			var vlsLicenseInformation = GetVlsLicenseInformationFromDraneTia();

			// The activation key and the instance URI must both be non-blank; otherwise the run
			// fails with CommunicationServiceException before any certificate is fetched or
			// session opened.
			if (string.IsNullOrWhiteSpace(vlsLicenseInformation.ActivationKey) || string.IsNullOrWhiteSpace(vlsLicenseInformation.InstanceUri))
			{
				throw new CommunicationServiceException(Properties.Resources.ExceptionDataStorageSyncNotStartedVlsLicenseNotActivated);
			}

			// ExtId is the trimmed company code, so " ABC " is sent as "ABC".
			var authenticationParameters = new OnPremiseAuthenticationParameters()
			{
				ExtId = settings.CompanyCode.Trim(),
				LicenseKey = (string)vlsLicenseInformation.ActivationKey,
				Name = "DraneTia",
				Uri = vlsLicenseInformation.InstanceUri,
			};

			// Signing happens after every field is set and stores the result in the Signature
			// property of the same object.
			SignAuthentication(authenticationParameters);

			return authenticationParameters;
		}

		/// <summary>
		/// Signs the authentication, to proof that the application has the correct license.
		/// </summary>
		/// <param name="authentication">The authentication.</param>
		private void SignAuthentication(OnPremiseAuthenticationParameters authentication)
		{
			var certificate = this.GetCertificateFromOPG();

			// The certificate arrives base64-encoded and is opened with the first 30 characters of
			// OPGID as its password; an OPGID shorter than 30 characters makes Substring throw
			// ArgumentOutOfRangeException.
			using (var cert = new X509Certificate2(Convert.FromBase64String(certificate.OPGCertificate), certificate.OPGID.Substring(0, 30)))
			{
				// The cast requires the private key to be exposed as RSACryptoServiceProvider; any
				// other key type throws InvalidCastException.
				RSACryptoServiceProvider privateKey = (RSACryptoServiceProvider)cert.PrivateKey;
				using (SHA1Managed sha = new SHA1Managed())
				{
					// The string is encoded as UTF-16 little-endian, hashed with SHA-1, and that
					// hash is signed, so a verifier must use the same encoding and hash to check
					// the base64 signature.
					var data = new UnicodeEncoding().GetBytes(authentication.GetCredentialsStringToSign());
					var hash = sha.ComputeHash(data);
					authentication.Signature = Convert.ToBase64String(privateKey.SignHash(hash, CryptoConfig.MapNameToOID("SHA1")));
				}
			}
		}

		private CertificateResponse GetCertificateFromOPG()
		{
			// The gateway is addressed by this machine's name, with the port and instance name
			// read from settings and placed into the service path.
			var client = _restClientFactory.Create(new Uri(string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/OPGatewayService{2}/OPGatewayServiceRest", Environment.MachineName, Properties.Settings.Default.OpgInstancePort, Properties.Settings.Default.OpgInstanceName)));
			var request = new RestRequest("v1/Certificate", Method.GET);

			var response = client.Execute<CertificateResponse>(request);
			// HandleError always throws, so response.Data is returned only for a 200 response.
			if (response.StatusCode != HttpStatusCode.OK)
			{
				HandleError(response);
			}

			return response.Data;
		}

		/// <summary>
		/// Gets the VLS license information from DraneTia.
		/// </summary>
		/// <returns>VLS license information</returns>
		private IVlsLicenseInformationResponse GetVlsLicenseInformationFromDraneTia()
		{
			var vlsLicenseInformationRequest = RequestFactory.Instance.CreateRequest<VlsLicenseInformationRequest, VlsLicenseInformationResponse>(new NoCommunicator());
			vlsLicenseInformationRequest.SystemRequest = true;

			return _draneTiaRequestExecuter.ExecuteVlsLicenseInformationRequest(vlsLicenseInformationRequest);
		}

		/// <summary>
		/// Retrieves the data types to upload.
		/// </summary>
		/// <returns>A list of data types to upload.</returns>
		private IDataStorageDataTypesResponse GetDataTypesToUpload()
		{
			var dataTypesRequest = RequestFactory.Instance.CreateRequest<DataStorageDataTypesRequest, DataStorageDataTypesResponse>(new NoCommunicator());
			dataTypesRequest.SystemRequest = true;

			return _draneTiaRequestExecuter.ExecuteDataStorageDataTypesRequest(dataTypesRequest);
		}

		/// <summary>
		/// Handles the error.
		/// </summary>
		/// <param name="response">The response.</param>
		/// <exception cref="CommunicationServiceException"></exception>
		private static void HandleError(IRestResponse response)
		{
			// Every path ends in a throw. The message comes from the first available source,
			// checked in this order: HTTP status, transport exception, then RestSharp's error
			// message. If none applies, an exception with an empty message is still thrown.
			var error = string.Empty;

			// A status of 0 means no HTTP response was received, so the message must come from the
			// exception or the error message instead.
			if (response.StatusCode != 0)
			{
				switch (response.StatusCode)
				{
					case HttpStatusCode.Unauthorized:
						throw new CommunicationServiceException(Properties.Resources.NoAccess);
					default:
						var errorResponse = GetErrorDetailsFromBodyWhenAvailable(response);
						// Example: a 500 whose JSON body has DetailedMessage "Disk full" gives
						// "InternalServerError - Disk full"; when the body cannot be parsed, the
						// status description is used.
						error = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", response.StatusCode, errorResponse == null ? response.StatusDescription : errorResponse.DetailedMessage);
						break;
				}
			}
			else if (response.ErrorException != null)
			{
				var webException = response.ErrorException as WebException;
				if (webException != null)
				{
					switch (webException.Status)
					{
						// Connection failures and timeouts map to fixed resource messages; any
						// other status keeps the web exception's own message.
						case WebExceptionStatus.ConnectFailure:
							error = Properties.Resources.ExceptionServiceUnavailable;
							break;
						case WebExceptionStatus.Timeout:
							error = Properties.Resources.ExceptionTimeout;
							break;
						default:
							error = webException.Message;
							break;
					}
				}
				else
				{
					error = response.ErrorException.Message;
				}
			}
			else if (!string.IsNullOrEmpty(response.ErrorMessage))
			{
				error = response.ErrorMessage;
			}

			throw new CommunicationServiceException(error);
		}

		/// <summary>
		/// Returns null for an empty body or when deserialization throws SerializationException, so
		/// HandleError falls back to the status description; other exceptions from the deserializer
		/// are not caught here.
		/// </summary>
		private static OdpErrorData GetErrorDetailsFromBodyWhenAvailable(IRestResponse response)
		{
			if (string.IsNullOrEmpty(response.Content))
			{
				return null;
			}

			try
			{
				return new JsonDeserializer().Deserialize<OdpErrorData>(response);
			}
			catch (SerializationException)
			{
				return null;
			}
		}

		/// <summary>
		/// Sends data transfer error to dranetia.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="ex">The exception.</param>
		private void SendErrorToDraneTia(DataStorageSynchronizationSettings settings, Exception ex)
		{
			// Runs inside the background task's catch, so a failure here is only logged. The error
			// message joins a fixed resource text and the full exception text, stack trace
			// included, with a newline.
			try
			{
				var dataStorageResultRequest = RequestFactory.Instance.CreateRequest<DataStorageResultRequest, DataStorageResultResponse>(new NoCommunicator());
				dataStorageResultRequest.SystemRequest = true;
				dataStorageResultRequest.UserName = settings.UserName;
				dataStorageResultRequest.SynchronizationSuccessful = false;
				dataStorageResultRequest.ErrorMessage = Properties.Resources.ExceptionDataStorageSyncFailed + Environment.NewLine + ex.ToString();
				_draneTiaRequestExecuter.ExecuteDataStorageResultRequest(dataStorageResultRequest);
			}
			catch (Exception exception)
			{
				MessageLogger.LogError(exception);
			}
		}

		/// <summary>
		/// Sends synchronization result to dranetia.
		/// </summary>
		/// <param name="settings">The settings.</param>
		private void SendSyncComletedResultToDraneTia(DataStorageSynchronizationSettings settings)
		{
			// Reports success with no error message; its own exceptions are logged and swallowed,
			// so they never escape the background task.
			try
			{
				var dataStorageResultRequest = RequestFactory.Instance.CreateRequest<DataStorageResultRequest, DataStorageResultResponse>(new NoCommunicator());
				dataStorageResultRequest.SystemRequest = true;
				dataStorageResultRequest.UserName = settings.UserName;
				dataStorageResultRequest.SynchronizationSuccessful = true;
				_draneTiaRequestExecuter.ExecuteDataStorageResultRequest(dataStorageResultRequest);
			}
			catch (Exception exception)
			{
				MessageLogger.LogError(exception);
			}
		}
	}
}
