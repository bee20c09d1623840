namespace Galbemex.Core.v2.Configuration
{
    /// <summary>
    /// manages the live configuration: a combined provider to which the standard and user controlled
    /// providers are added.
    /// </summary>    
    public static class Manager         
    {
        /// <summary>
        /// A single combined provider shared by the whole process; providers are added to it and
        /// never removed here.
        /// </summary>
        static ConfigurationProviderCombined m_instance = new ConfigurationProviderCombined("Manager");

        /// <summary>
        /// The source references a combined provider which in turn contain providers for
        /// the standard config file plus user controlled ones.    This way we can track 
        /// any changes made to the standard config file plus user config file opened at runtime.
        /// </summary>
        public static IConfigurationProvider Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Creates the node when it does not exist yet, so this never returns a missing node.
        /// </summary>
        public static IConfigurationNode GetConfiguration(string name)
        {
            return Instance.GetConfiguration(name, true);
        }

        public static void AddProviderLast(IConfigurationProvider coll)
        {
            m_instance.AddProviderLast(coll);
        }
        public static void AddProviderFirst(IConfigurationProvider coll)
        {
            m_instance.AddProviderFirst(coll);
        }

        /// <summary>
        /// Same as AddProviderLast.
        /// </summary>
        public static void AddProvider(IConfigurationProvider coll)
        {
            m_instance.AddProviderLast(coll);
        }

    }
}
