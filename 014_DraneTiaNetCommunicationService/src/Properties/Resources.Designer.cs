namespace DraneTia.Net.CommunicationService.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>The service's strings (Resources.resx).</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DraneTia.Net.CommunicationService.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ErrorCountryCodeRequired
        {
            get { return ResourceManager.GetString("ErrorCountryCodeRequired", resourceCulture); }
        }

        internal static string ErrorMessageIdRequired
        {
            get { return ResourceManager.GetString("ErrorMessageIdRequired", resourceCulture); }
        }

        internal static string ErrorMessageNotFromDraneTia
        {
            get { return ResourceManager.GetString("ErrorMessageNotFromDraneTia", resourceCulture); }
        }

        internal static string ErrorOrganizationNumberRequired
        {
            get { return ResourceManager.GetString("ErrorOrganizationNumberRequired", resourceCulture); }
        }

        internal static string ErrorPayloadMessageTypeRequired
        {
            get { return ResourceManager.GetString("ErrorPayloadMessageTypeRequired", resourceCulture); }
        }

        internal static string ErrorProtocolMessageTypeRequired
        {
            get { return ResourceManager.GetString("ErrorProtocolMessageTypeRequired", resourceCulture); }
        }

        internal static string ExceptionCompanyCodeRequired
        {
            get { return ResourceManager.GetString("ExceptionCompanyCodeRequired", resourceCulture); }
        }

        internal static string ExceptionDataStorageSyncFailed
        {
            get { return ResourceManager.GetString("ExceptionDataStorageSyncFailed", resourceCulture); }
        }

        internal static string ExceptionDataStorageSyncInProgress
        {
            get { return ResourceManager.GetString("ExceptionDataStorageSyncInProgress", resourceCulture); }
        }

        internal static string ExceptionDataStorageSyncNotStartedVlsLicenseNotActivated
        {
            get { return ResourceManager.GetString("ExceptionDataStorageSyncNotStartedVlsLicenseNotActivated", resourceCulture); }
        }

        internal static string ExceptionDateToRequired
        {
            get { return ResourceManager.GetString("ExceptionDateToRequired", resourceCulture); }
        }

        internal static string ExceptionMdmSynchronizationFailed
        {
            get { return ResourceManager.GetString("ExceptionMdmSynchronizationFailed", resourceCulture); }
        }

        internal static string ExceptionMessageSentToOdp
        {
            get { return ResourceManager.GetString("ExceptionMessageSentToOdp", resourceCulture); }
        }

        internal static string ExceptionProcessingNotificationsFailed
        {
            get { return ResourceManager.GetString("ExceptionProcessingNotificationsFailed", resourceCulture); }
        }

        internal static string ExceptionSendMessage
        {
            get { return ResourceManager.GetString("ExceptionSendMessage", resourceCulture); }
        }

        internal static string ExceptionSendMessageFailed
        {
            get { return ResourceManager.GetString("ExceptionSendMessageFailed", resourceCulture); }
        }

        internal static string ExceptionServiceUnavailable
        {
            get { return ResourceManager.GetString("ExceptionServiceUnavailable", resourceCulture); }
        }

        internal static string ExceptionSyncEngineNotRunning
        {
            get { return ResourceManager.GetString("ExceptionSyncEngineNotRunning", resourceCulture); }
        }

        internal static string ExceptionTimeout
        {
            get { return ResourceManager.GetString("ExceptionTimeout", resourceCulture); }
        }

        internal static string MdmSynchronizationSkippedSyncEngineNotYetActive
        {
            get { return ResourceManager.GetString("MdmSynchronizationSkippedSyncEngineNotYetActive", resourceCulture); }
        }

        internal static string MesasgeAuthenticationParametersCollected
        {
            get { return ResourceManager.GetString("MesasgeAuthenticationParametersCollected", resourceCulture); }
        }

        internal static string MesasgeDataTypesRetrieved
        {
            get { return ResourceManager.GetString("MesasgeDataTypesRetrieved", resourceCulture); }
        }

        internal static string MesasgeSynchronizationWithDataStorageCompleted
        {
            get { return ResourceManager.GetString("MesasgeSynchronizationWithDataStorageCompleted", resourceCulture); }
        }

        internal static string MesasgeSynchronizationWithDataStorageStarted
        {
            get { return ResourceManager.GetString("MesasgeSynchronizationWithDataStorageStarted", resourceCulture); }
        }

        internal static string MessageCouldNotBeMovedToProcessingQueue
        {
            get { return ResourceManager.GetString("MessageCouldNotBeMovedToProcessingQueue", resourceCulture); }
        }

        internal static string MessageDataTypeDataBatchMoreData
        {
            get { return ResourceManager.GetString("MessageDataTypeDataBatchMoreData", resourceCulture); }
        }

        internal static string MessageDataTypeDataBatchRetrieved
        {
            get { return ResourceManager.GetString("MessageDataTypeDataBatchRetrieved", resourceCulture); }
        }

        internal static string MessageGalbemexNetMessageProcessorStarted
        {
            get { return ResourceManager.GetString("MessageGalbemexNetMessageProcessorStarted", resourceCulture); }
        }

        internal static string MessageGalbemexNetMessageProcessorStopped
        {
            get { return ResourceManager.GetString("MessageGalbemexNetMessageProcessorStopped", resourceCulture); }
        }

        internal static string MessageGalbemexNetMessageReceived
        {
            get { return ResourceManager.GetString("MessageGalbemexNetMessageReceived", resourceCulture); }
        }

        internal static string MessageGettingDataTypeDataStarted
        {
            get { return ResourceManager.GetString("MessageGettingDataTypeDataStarted", resourceCulture); }
        }

        internal static string MessageNotificationProcessingStarted
        {
            get { return ResourceManager.GetString("MessageNotificationProcessingStarted", resourceCulture); }
        }

        internal static string MessageNotificationProcessingStopped
        {
            get { return ResourceManager.GetString("MessageNotificationProcessingStopped", resourceCulture); }
        }

        internal static string MessageRetryScheduled
        {
            get { return ResourceManager.GetString("MessageRetryScheduled", resourceCulture); }
        }

        internal static string MessageSendingToOdpPlatform
        {
            get { return ResourceManager.GetString("MessageSendingToOdpPlatform", resourceCulture); }
        }

        internal static string MessageSyncEngineServiceStarted
        {
            get { return ResourceManager.GetString("MessageSyncEngineServiceStarted", resourceCulture); }
        }

        internal static string MessageSyncEngineServiceStopped
        {
            get { return ResourceManager.GetString("MessageSyncEngineServiceStopped", resourceCulture); }
        }

        internal static string MessageUnexpectedError
        {
            get { return ResourceManager.GetString("MessageUnexpectedError", resourceCulture); }
        }

        internal static string NoAccess
        {
            get { return ResourceManager.GetString("NoAccess", resourceCulture); }
        }

        internal static string SyncEngineHostCouldNotBeStartedRetryScheduled
        {
            get { return ResourceManager.GetString("SyncEngineHostCouldNotBeStartedRetryScheduled", resourceCulture); }
        }

        internal static string WarningMsmqNotAvailableRetryScheduled
        {
            get { return ResourceManager.GetString("WarningMsmqNotAvailableRetryScheduled", resourceCulture); }
        }
    }
}
