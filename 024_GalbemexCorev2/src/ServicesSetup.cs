using System;
using System.Text;
using Galbemex.Core.v2.Configuration;

namespace Galbemex.Core.v2
{
    /// <summary>
    ///     Setup functionality for the services class.
    /// </summary>
    /// <remarks>
    ///     All public services provided via <see cref="Services"/> requires the static constructor of that class to run first before any public methods or properties can be used in a sane fashion. 
    ///     The static constructor can not be invoked until all other static constructors have been invoked This is CLR related semantics. The static constructor will invoke a single static delegate that will
    ///     configurated the services as per the definitions made in the properties of the <see cref="ServicesSetup"/> class.
    /// </remarks>
    public static class ServicesSetup
    {
        static string m_version = null;
        static bool m_isWebApp = false;
        static string m_applicationName;

        public delegate void Setup();

        /// <summary>
        /// Replaced only through ServicesSetupDel, and only before Services is first touched.
        /// </summary>
        static Setup m_configurationSetup = new Setup( DefaultServicesSetup );

        public static string ApplicationName
        {
            get { return m_applicationName; }
            set { OkToChange(); m_applicationName = value; }
        }

        public static string Version
        {
            get { return m_version;}
            set { OkToChange();
                  m_version = value;
            }
        }

        public static bool IsWebApp
        {
            get { return m_isWebApp; }
            set 
            { 
                OkToChange();
                m_isWebApp = value;
            }
        }


        /// <summary>
        /// Guards every setter, because the values take effect only once, during the Services
        /// static constructor.
        /// </summary>
        static void OkToChange()
        {
            if(ServicesClassHasBeenUsed)
                throw new ApplicationException("Too late to modify ServicesSetup now");
        }

        public static Setup ServicesSetupDel
        {
            get { return m_configurationSetup; }
            set
            {
                // Assigning null restores the default setup instead of leaving no delegate.
                OkToChange();
                { if( value != null ) m_configurationSetup = value; else m_configurationSetup = DefaultServicesSetup;}
            }
        }

        public static void DefaultServicesSetup()
        {
            // The context is loaded first so that variables from the configuration file exist
            // before providers are registered.
            DefaultContextSetup();
            DefaultConfigurationSetup();
        }

        public static void DefaultContextSetup()
        {
            string appConfigFileName = XmlConfiguration.AppConfigFile;
            XmlConfiguration xmlConfiguration = XmlConfiguration.Load(appConfigFileName);
            if( xmlConfiguration != null )
            {
                IConfigurationSettings contextConfigSection = xmlConfiguration.Provider.GetConfiguration("Galbemex.Core.Context");
                if( contextConfigSection != null )
                {
                    foreach( ConfigurationSettingsEntry contextConfigEntry in contextConfigSection.Entries )
                    {
                        // Each entry overrides a default context variable, such as CompanyName or
                        // ApplicationName.
                        Services.Context[contextConfigEntry.Name] = contextConfigEntry.StringValue;
                    }
                }
            }
        }

        public static void DefaultConfigurationSetup()
        {
            string configFileName = XmlConfiguration.AppConfigFile;
            XmlConfiguration xmlConfiguration = XmlConfiguration.Load(configFileName);
            xmlConfiguration.AutoRefresh = true;
            // The application's own file must come first so that it takes precedence over files
            // listed under "providers".
            Manager.AddProviderLast( xmlConfiguration.Provider ); // Before adding any other providers!

            IConfigurationNode configurationStore = xmlConfiguration.Provider.GetConfiguration("Galbemex.Core.Configuration");
            if( configurationStore == null )
                return;
			string configMultiFilesStr = configurationStore.GetString("providers");
			if (string.IsNullOrEmpty(configMultiFilesStr))
				return;
			// The "providers" value is a semicolon-separated list of file names; an empty entry
			// from a trailing ';' is still passed to Load.
			string[] configMultipleFiles = configMultiFilesStr.Split(';');
            foreach( string configFile in configMultipleFiles )
            {
				XmlConfiguration multiple = XmlConfiguration.Load(configFile);
				Manager.AddProviderLast(multiple.Provider);
            }
        }

        public static bool ServicesClassHasBeenUsed { get => m_servicesClassHasBeenUsed; internal set => m_servicesClassHasBeenUsed = value; }

        static bool m_servicesClassHasBeenUsed = false;
    }
}
