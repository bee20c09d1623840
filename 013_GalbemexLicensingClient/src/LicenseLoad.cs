namespace Galbemex.Licensing.Client
{
    /// <summary>
    /// Load license from local storage.
    /// </summary>
    /// <param name="applicationInstance">Instance of application which need license.</param>
    /// <returns>Content of license file.</returns>
    /// <example>
    /// <code language="C#">
    /// using System;
    /// using Galbemex.Licensing.Client;
    /// 
    /// namespace LicensesExamples
    /// {
    ///     /// <summary>
    ///     /// Write this class only once
    ///     /// </summary>
    ///     public class WhitelabelLicensesSettings
    ///     {
    ///         byte[] LocalLicenseLoad(string applicationInstance)
    ///         {
    ///             byte[] resultBytes;
    ///             somewhere get license from somewhere and set resultBytes
    ///             return resultBytes;
    ///         }
    ///         public LicenseLoad LocalLicenseLoad
    ///         {
    ///             get
    ///             {
    ///                 return LocalLicenseLoad;
    ///             }
    ///         }
    ///     }
    ///     /// <summary>
    ///     /// Write code to every program that should use license file, for example e.g. DIM
    ///     /// LicensesExamples.WhitelabelLicensesSettings w = new WhitelabelLicensesSettings();
    ///     /// _licenseService.LocalLicenseLoad += w.LocalLicenseLoad;
    ///     /// </summary>
    ///     sealed class MyTestClass
    ///     {
    ///     }
    /// }
    /// </code>
    /// </example>
    public delegate byte[] LicenseLoad(string applicationInstance);
}
