/*
 * Contract for executing typed requests, with one method per request type, each returning its
 * matching response interface except the data storage result request.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine
{
    using DraneTia.Net.CommunicationService.DataStorage.Requests;
    using DraneTia.Net.CommunicationService.SyncEngine.Requests;

    public interface IDraneTiaRequestExecuter
    {
        IVlsLicenseInformationResponse ExecuteVlsLicenseInformationRequest(VlsLicenseInformationRequest request);

        IMdmChangedCompaniesResponse ExecuteMdmChangedCompaniesRequest(MdmChangedCompaniesRequest request);

        IMdmChangedDataResponse ExecuteMdmChangedDataRequest(MdmChangedDataRequest request);

        IDataStorageDataTypesResponse ExecuteDataStorageDataTypesRequest(DataStorageDataTypesRequest request);

        IDataStorageDataTypeDataResponse ExecuteDataStorageDataTypeDataRequest(DataStorageDataTypeDataRequest request);

        /// <summary>
        /// Returns no response, so callers get no result value from this call.
        /// </summary>
        void ExecuteDataStorageResultRequest(DataStorageResultRequest request);
    }
}
