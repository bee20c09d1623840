namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using Properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClientFactory" /> class.
    /// </summary>
    public class InfolineClientFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClientFactory" /> class using the default settings.
        /// </summary>
        public InfolineClientFactory()
            : this(InfolineSettingProvider.GetDefaultInfolineSetting())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClientFactory" /> class with custom settings.
        /// </summary>
        /// <param name="settings">The settings</param>
        /// <exception cref="System.ArgumentNullException">settings</exception>
        public InfolineClientFactory(InfolineSetting settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _settings = settings;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClient" /> class.
        /// </summary>
        /// <returns>Returns a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClient" /> class.</returns>
        public InfolineClient Create()
        {
            // Every client made by this factory shares one settings object, and the https base
            // address is checked here, when Create runs, rather than in the constructor.
            return new InfolineClient(new RestClientFactory(_settings));
        }

        /// <summary>
        /// Reading this field never returns null; the constructor rejects a null value.
        /// </summary>
        private InfolineSetting _settings;
    }
}
