namespace Galbemex.Licensing.Client
{
    /// <summary>
    /// Interface for Licensing Client library.
    /// </summary>
    public interface IClientLibrary
    {
        #region Public properties

        /// <summary>
        /// Address of Galbemex Licensing webservice
        /// </summary>
        string LicensingWebServiceAddress { get; }

        /// <summary>
        /// Time-out for receive and send operations in webservice
        /// </summary>
        int ServiceTimeoutInSeconds { get; }

        /// <summary>
        /// Disables scheduled online checks of license, used only by license manager.
        /// </summary>
        bool DisableScheduledOnlineChecks { get; set; }

        /// <summary>
        /// Api key for using Galbemex Licensing.
        /// </summary>
        string ApiKey { set; }

        #endregion

        #region ICLientSettings methods

        /// <summary>
        /// Activate license using string identifiers.
        /// </summary>
        /// <param name="applicationName">Name of application requesting license.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationReleaseVersion">Version of application requesting license.</param>
        /// <param name="customerId">Customer unique identifier.</param>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="agreementId">Id of agreement.</param>
        /// <returns>Result of operation represented by LicenseResponse object.</returns>
        LicenseResponse ActivateLicense(string applicationName, string applicationInstance, string applicationReleaseVersion, long customerId, string activationKey, long agreementId);

        /// <summary>
        /// Activate license using string identifiers.
        /// </summary>
        /// <param name="applicationName">Name of application requesting license.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationReleaseVersion">Version of application requesting license.</param>
        /// <param name="customerId">Customer unique identifier.</param>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="agreementId">Id of agreement.</param>
        /// <returns>Result of operation represented by LicenseResponse object.</returns>
        LicenseResponse ActivateLicense(string applicationName, string applicationInstance, string applicationReleaseVersion, string customerId, string activationKey, string agreementId);

        /// <summary>
        /// Check if application has access to module.
        /// </summary>
        /// <param name="applicationName">Name of application.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationModule">Module that application need to use.</param>
        /// <returns>Result of operation represented by LicenseResponse object. 
        /// If API Key is incorrect or is not defined an exception object will be returned.</returns>
        LicenseResponse CheckLicense(string applicationName, string applicationInstance, string applicationModule);

        /// <summary>
        /// Check if application has access to module asking for online validation if is needed.
        /// </summary>
        /// <param name="applicationName">Name of application.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationModule">Module that application need to use.</param>
        /// <param name="forceOnlineCheck">Specifies if online check should be performed even if grace period is longer.</param>
        /// <returns>Result of operation represented by LicenseResponse object.</returns>
        /// If API Key is incorrect or is not defined an exception object will be returned.
        LicenseResponse CheckLicense(string applicationName, string applicationInstance, string applicationModule, bool forceOnlineCheck);

        /// <summary>
        /// Check if application has access to any module that is in list.
        /// </summary>
        /// <param name="applicationName">Name of application.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationModules">Array of modules that application need to use. 
        /// Logical expression "or" is used internally.</param>
        /// <returns>Result of operation represented by LicenseResponse object.</returns>
        LicenseResponse CheckLicense(string applicationName, string applicationInstance, string[] applicationModules);

        /// <summary>
        /// Check if application has access to any module that is in list asking for online validation if is needed.
        /// </summary>
        /// <param name="applicationName">Name of application.</param>
        /// <param name="applicationInstance">Uri defining current instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationModules">Array of modules that application need to use. 
        /// Logical expression "or" is used internally.</param>
        /// <param name="forceOnlineCheck">Specifies if online check should be performed even if grace period is longer.</param>
        /// <returns>Result of operation represented by LicenseResponse object.</returns>
        LicenseResponse CheckLicense(string applicationName, string applicationInstance, string[] applicationModules, bool forceOnlineCheck);

        /// <summary>
        /// Get all active (not released) customer licenses.
        /// </summary>
        /// <param name="applicationInstance">Uri defining instance of application. 
        /// Need to be unique for one customer.</param>
        /// <returns>Customer id in result.</returns>
        LicenseResponse GetCustomerLicenses(string applicationInstance);

        /// <summary>
        /// Get all active (not released) customer licenses asking for online validation if is needed.
        /// </summary>
        /// <param name="applicationInstance">Uri defining instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="forceOnlineCheck">Specifies if online check should be performed even if grace period is longer.</param>
        /// <returns>Customer id in result.</returns>
        LicenseResponse GetCustomerLicenses(string applicationInstance, bool forceOnlineCheck);

        /// <summary>
        /// Get all active (not released) customer licenses.
        /// </summary>
        /// <param name="applicationInstance">Uri defining instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="customerId">Customer id.</param>
        /// <returns>Customer id in result.</returns>
        LicenseResponse GetCustomerLicenses(string applicationInstance, string customerId);

        /// <summary>
        /// Releases a license back to the pool.
        /// </summary>
        /// <param name="applicationInstance">Uri defining instance of application. 
        /// Need to be unique for one customer.</param>
        /// <returns>Result of operation represented by LicenseResponse object. 
        /// Customer id 0 in case of error or you doesn't have license.</returns>
        LicenseResponse ReleaseLicense(string applicationInstance);

        /// <summary>
        /// Relocate license, first application uri is released.
        /// </summary>
        /// <param name="oldApplicationInstance">Uri defining instance of application that should be released.
        /// Need to be unique for one customer.</param>
        /// <param name="newApplicationInstance">Uri defining new instance of application, license should be assigned to this application.</param>
        /// <param name="activationKey">Activation key.</param>
        /// <returns>Result of operation represented by LicenseResponse object containing result or information about error.</returns>
        LicenseResponse RelocateLicense(string oldApplicationInstance, string newApplicationInstance, string activationKey);

        /// <summary>
        /// Retrieves a collection of the currently registered license-carrying application instances using serial number.
        /// </summary>
        /// <param name="activationKey">Serial number.</param>
        /// <returns>Collection of application instances.</returns>
        System.Collections.ObjectModel.Collection<string> RetrieveApplicationInstances(string activationKey);

        /// <summary>
        /// Check if license file for given application instance exist.
        /// </summary>
        /// <param name="applicationInstance">Unique application instance uri.</param>
        /// <returns></returns>
        bool LicenseExists(string applicationInstance);

        /// <summary>
        /// Upload license file to web service. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        [System.Obsolete("Use ImportLicenseFile method instead", true)]
        LicenseResponse UploadLicenseFile(string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Upload license file from file specified by user and store corresponding license in web service. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="fileToUpload">Name of file.</param>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        [System.Obsolete("Use ImportLicenseFile method instead", true)]
        LicenseResponse UploadLicenseFile(string fileToUpload, string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Upload license content from specified byte array to web service. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="licenseContent">Byte array containing license (can be used for http requests or similar actions).</param>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        LicenseResponse ImportLicense(byte[] licenseContent, string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Upload license content from provided stream to web service. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="licenseContent">Stream from where license can be read.</param>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        LicenseResponse ImportLicense(System.IO.Stream licenseContent, string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Upload license content from directory specified by Galbemex Licensing Client Library to web service. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        LicenseResponse ImportLicenseFile(string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Upload license content from provided file. Operation applies only immediately. License manager is not notified.
        /// </summary>
        /// <param name="fileToUpload">File with license.</param>
        /// <param name="targetApplicationInstance">Application instance - identifies customer.</param>
        /// <param name="targetApplicationName">Application name (GalbemexDIM...).</param>
        /// <returns>Empty license response.</returns>
        LicenseResponse ImportLicenseFile(string fileToUpload, string targetApplicationInstance, string targetApplicationName);

        /// <summary>
        /// Find licensing agreement.
        /// </summary>
        /// <returns>Results for user.</returns>
        AgreementResponse FindLicenseAgreement();

        /// <summary>
        /// Import usage companies - as result, there can be returned information about certain invalid usage company event, can be distinguished about success via checking succeeded property and logon status using SetLogonStatus method.
        /// Can be used for import usage companies based on importOrUpdateUsageCompanyList meeting validation requirements.
        /// </summary>
        /// <param name="usageCompanyDataList">List of import data for usage company</param>
        /// <returns>Operation reply</returns>
        LicenseResponse ImportOrUpdateUsageCompanies(System.Collections.Generic.List<UsageCompanyData> usageCompanyDataList);

        /// <summary>
        /// Update a license in the cache, despite the shouldUpdateLicenseCache flag being false. 
        /// After cache has been updated, this flag will be set to true. 
        /// Can only be invoked when all the order processing has finished.
        /// </summary>
        /// <param name="applicationInstance">Uri defining instance of application. 
        /// Need to be unique for one customer.</param>
        /// <param name="applicationReleaseVersion">Version of application requesting license update.</param>
        /// <returns></returns>
        LicenseResponse UpdateLicense(string applicationInstance, string applicationReleaseVersion);

        #endregion
    }
}
