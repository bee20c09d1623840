namespace DraneTia.Infoline.RedirectorClient
{
    using System.Diagnostics.CodeAnalysis;
    using Properties;

    /// <summary>
    /// Provider returning fixed settings.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class InfolineSettingProvider
    {
        #region Public methods

        /// <summary>
        /// Gets the default infoline setting.
        /// </summary>
        /// <returns>The default infoline setting.</returns>
        public static InfolineSetting GetDefaultInfolineSetting()
        {
            return new InfolineSetting
            {
                BaseAddress = Settings.Default.BaseAddress, 
                InfolineRequestTimeout = Settings.Default.InfolineRequestTimeout
            };
        }
        #endregion
    }
}
