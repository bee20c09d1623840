namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Settings to use within the infoline client.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class InfolineSetting
    {
        /// <summary>
        /// Gets or sets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public TimeSpan InfolineRequestTimeout { get; set; }

        /// <summary>
        /// Gets or sets the base address.
        /// </summary>
        /// <value>The base address.</value>
        public string BaseAddress { get; set; }
    }
}
