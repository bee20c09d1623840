namespace Galbemex.Licensing.Client
{
    /// <summary>
    /// Save license to location specified by user.
    /// </summary>
    /// <param name="applicationInstance">Instance of application that use license.</param>
    /// <param name="licenseContent">Content of license as array of bytes.</param>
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
    ///         void LocalLicenseSave(string applicationInstance, byte[] licenseContent) 
    ///         {
    ///             Console.WriteLine("License is being saved...");             
    ///         }
    ///         public LicenseSave LocalLicenseSave
    ///         {
    ///             get
    ///             {
    ///                 return LocalLicenseSave;
    ///             }
    ///         }
    ///     }
    ///     /// <summary>
    ///     /// Write code to every program that should use license file, for example e.g. DIM
    ///     /// LicensesExamples.WhitelabelLicensesSettings w = new WhitelabelLicensesSettings();
    ///     /// _licenseService.LocalLicenseSave += w.LocalLicenseSave;
    ///     /// </summary>
    ///     sealed class MyTestClass
    ///     {
    ///     }
    /// }
    /// </code>
    /// </example>
    public delegate void LicenseSave(string applicationInstance, byte[] licenseContent);
}
