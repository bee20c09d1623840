using System;
using System.Configuration;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Base Section Handler for the different communicators
    /// </summary>
    /// <typeparam name="TConfiguration">Type to use as configuration</typeparam>
    public abstract class CommunicatorSectionHandlerBase<TConfiguration> : ICommunicatorSectionHandler, IConfigurationSectionHandler where TConfiguration : CommunicatorConfigurationBase
    {
        /// <summary>
        /// Create a new configuration instance
        /// </summary>
        /// <returns>The new configuration for this section handler</returns>
        protected abstract TConfiguration CreateConfiguration();

        /// <summary>
        /// The parent argument is ignored. Each section starts from a fresh configuration, and each
        /// setting is read with the current value as its fallback.
        /// </summary>
        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            TConfiguration configuration = CreateConfiguration();

            LoadSettings(configuration, section);

            return configuration;
        }

        /// <summary>
        /// Load the settings from the config xml into the configuration object
        /// </summary>
        /// <param name="configuration">The configuration to load the settings in</param>
        /// <param name="section">The configuration XML from configsource to load settings from</param>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        protected virtual void LoadSettings(TConfiguration configuration, XmlNode section)
        {
            // Each QueryXPath call passes the current value as the fallback, so an element missing
            // from the section keeps the existing value instead of clearing it.
            configuration.LoginUserName = XmlUtility.QueryXPath(section, "LoginUserName", configuration.LoginUserName);
            configuration.LoginPassword = XmlUtility.QueryXPath(section, "LoginPassword", configuration.LoginPassword);
            configuration.ImpersonateUserId = XmlUtility.QueryXPath(section, "ImpersonateUserId", configuration.ImpersonateUserId);
            configuration.ApplicationId = XmlUtility.QueryXPath(section, "ApplicationId", configuration.ApplicationId); 
            // This is the boolean overload of QueryXPath, so the section text must parse as a
            // boolean.
            configuration.UseAVDefaultAdministration = XmlUtility.QueryXPath(section, "UseAVDefaultAdministration", configuration.UseAVDefaultAdministration);
            configuration.AdministrationCode = XmlUtility.QueryXPath(section, "AdministrationCode", configuration.AdministrationCode);
            // AdministrationCode and CompanyCode are both loaded. Nothing here enforces that only
            // one of them is set.
            configuration.CompanyCode = XmlUtility.QueryXPath(section, "CompanyCode", configuration.CompanyCode);

        }
    }
}
