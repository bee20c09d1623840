namespace DraneTia.Net.CommunicationService.Properties
{
    using System.Configuration;

    /// <summary>The service's settings; each can be set in the application's config file
    /// (applicationSettings section DraneTia.Net.CommunicationService.Properties.Settings).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8091/authentication")]
        public string DataStorageAuthenticationUrl
        {
            get { return (string)this["DataStorageAuthenticationUrl"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8091/transactions")]
        public string DataStorageTransactionApiUrl
        {
            get { return (string)this["DataStorageTransactionApiUrl"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string DraneTiaGalbemexSystemUserName
        {
            get { return (string)this["DraneTiaGalbemexSystemUserName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string DraneTiaGalbemexSystemPassword
        {
            get { return (string)this["DraneTiaGalbemexSystemPassword"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("3")]
        public int MaxRetryCountMessageProcessing
        {
            get { return (int)this["MaxRetryCountMessageProcessing"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("2")]
        public double MessageRetryTimeBaseValue
        {
            get { return (double)this["MessageRetryTimeBaseValue"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("2020-01-01T00:00:00")]
        public System.DateTime NoMessageReprocessingDelayUntil
        {
            get { return (System.DateTime)this["NoMessageReprocessingDelayUntil"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string OpgInstanceName
        {
            get { return (string)this["OpgInstanceName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("8092")]
        public int OpgInstancePort
        {
            get { return (int)this["OpgInstancePort"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("0")]
        public string RandomQueueNamePart
        {
            get { return (string)this["RandomQueueNamePart"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("6c1f7e2a-3b4d-4e5f-8a9b-0c1d2e3f4a5b")]
        public System.Guid SyncEngineInstanceId
        {
            get { return (System.Guid)this["SyncEngineInstanceId"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("00:15:00")]
        public System.TimeSpan MdmSynchronizationInterval
        {
            get { return (System.TimeSpan)this["MdmSynchronizationInterval"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("00:01:00")]
        public System.TimeSpan ProcessNotificationInterval
        {
            get { return (System.TimeSpan)this["ProcessNotificationInterval"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("00:01:00")]
        public System.TimeSpan RetryWaitTimeAfterError
        {
            get { return (System.TimeSpan)this["RetryWaitTimeAfterError"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("00:05:00")]
        public System.TimeSpan SyncEngineTryStartInterval
        {
            get { return (System.TimeSpan)this["SyncEngineTryStartInterval"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("00:00:01")]
        public System.TimeSpan WaitTimeWhenTopMessageIsNotReadyToBeProcessedAgain
        {
            get { return (System.TimeSpan)this["WaitTimeWhenTopMessageIsNotReadyToBeProcessedAgain"]; }
        }
    }
}
