namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Configuration;
    using System.Security.Cryptography.X509Certificates;
    using System.Globalization;
    using DraneTia.TaxonomySender.Utility.Properties;

    /// <summary>
    /// Config section handler for the <see cref="X509Certificate2" /> section.
    /// </summary>
    public class X509Certificate2ConfigSectionHandler : ConfigurationSection
    {
        /// <summary>
        /// Gets or sets the store name.
        /// </summary>
        /// <value>The store name.</value>
        [ConfigurationProperty("storeName")]
        public StoreName StoreName
        {
            get
            {
                return (StoreName)this["storeName"];
            }

            set
            {
                this["storeName"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the store location.
        /// </summary>
        /// <value>The store location.</value>
        [ConfigurationProperty("storeLocation")]
        public StoreLocation StoreLocation
        {
            get
            {
                return (StoreLocation)this["storeLocation"];
            }

            set
            {
                this["storeLocation"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the X509 find type.
        /// </summary>
        /// <value>The X509 find type.</value>
        [ConfigurationProperty("x509FindType")]
        public X509FindType X509FindType
        {
            get
            {
                return (X509FindType)this["x509FindType"];
            }

            set
            {
                this["x509FindType"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the find value.
        /// </summary>
        /// <value>The find value.</value>
        [ConfigurationProperty("findValue")]
        public string FindValue
        {
            get
            {
                return (string)this["findValue"];
            }

            set
            {
                this["findValue"] = value;
            }
        }

        /// <summary>
        /// Loads the X509 certificate that is used for signing XBRL documents.
        /// </summary>
        /// <returns></returns>
        public static X509Certificate2 LoadXbrlSigningCertificate()
        {
            // The section is looked up under this exact group and name. Renaming either one in the
            // configuration file makes the section null, and loading fails with the message below.
            var section = (X509Certificate2ConfigSectionHandler)ConfigurationManager.GetSection("customApplicationSettings/XBRLSigningCertificate");

            if (section == null)
            {
                throw new ConfigurationException(Resources.ExceptionXbrlSigningCertificateConfigurationMissing);
            }

             // The section is passed to the overload, so the store lookup is the same as when a
             // caller supplies its own configuration.
             return LoadXbrlSigningCertificate(section);
        }

        /// <summary>
        /// Loads the XBRL signing certificate.
        /// </summary>
        /// <param name="config">Instance of <see cref="X509Certificate2ConfigSectionHandler" /> containing the configuration details
        /// for the certificate.</param>
        /// <returns></returns>
        public static X509Certificate2 LoadXbrlSigningCertificate(X509Certificate2ConfigSectionHandler config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // An unset storeName or storeLocation attribute falls back to the enum's default value
            // rather than failing.
            var store = new X509Store(config.StoreName, config.StoreLocation);
            // OpenExistingOnly makes Open throw if the named store does not exist, instead of
            // creating an empty store. That exception is not a ConfigurationException, so callers
            // catching ConfigurationException will not catch it.
            store.Open(OpenFlags.OpenExistingOnly);

            // The false argument returns expired and untrusted certificates too. The match is only
            // as strict as the find type and value given in the configuration.
            var certificates = store.Certificates.Find(
                config.X509FindType, config.FindValue, false);

            if (certificates.Count == 0)
            {
                throw new ConfigurationException(
                    string.Format(
                    CultureInfo.CurrentCulture, 
                    Resources.ExceptionXbrlSigningCertificateMissingInCertificateStore, 
                    config.FindValue));
            }

            // When several certificates match, the first in store order is used. Narrow FindValue,
            // for example with a thumbprint, so that exactly one matches.
            return certificates[0];
        }
    }
}
