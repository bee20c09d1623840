/*
 * Carries a single settable string result value.
 */
using System.Text.Json;

namespace DraneTia.Net.CommunicationService.Client
{
    public sealed class DraneTiaConnectionTestResult
    {
        /// <summary>
        /// The default! initializer silences nullable warnings, but the property stays null until
        /// it is set.
        /// </summary>
        public string Result { get; set; } = default!;
    }
}
