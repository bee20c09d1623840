namespace Galbemex.Licensing.Client
{
    /// <summary>
    /// Delete license from local storage - specified by user.
    /// </summary>
    /// <param name="applicationInstance">Instance of application that use license.</param>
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
    ///         void LocalLicenseDelete(string applicationInstance) 
    ///         {
    ///             Console.WriteLine("License is being deleted...");             
    ///         }
    ///         public LicenseDelete LocalLicenseDelete
    ///         {
    ///             get
    ///             {
    ///                 return LocalLicenseDelete;
    ///             }
    ///         }
    ///     }
    ///     /// <summary>
    ///     /// Write code to every program that should use license file, for example e.g. DIM
    ///     /// LicensesExamples.WhitelabelLicensesSettings w = new WhitelabelLicensesSettings();
    ///     /// _licenseService.LocalLicenseDelete += w.LocalLicenseDelete;
    ///     /// </summary>
    ///     sealed class MyTestClass
    ///     {
    ///     }
    /// }
    /// </code>
    /// </example>
    public delegate void LicenseDelete(string applicationInstance);
}
