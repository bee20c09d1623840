using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Configuration for the COM Communicator.
    /// Create one by using one of the Create functions and set the appropriate options on the configuration object.
    /// Provide a configuration object when creating an instance of the <see cref="ComCommunicator"/> Communicator and use that communicator.
    /// Also supports loading the configuration from config files.
    /// </summary>
    public class ComCommunicatorConfiguration : CommunicatorConfigurationBase
    {
        /// <summary>
        /// Directory where the system tables file NAV_SYSS.ADS is located.
        /// Make sure Com Objects are Destroyed and Marshal.ReleaseComObject is called on the new (specified) instance.
        /// </summary>
        /// <remarks>
        /// <para><b>Note that this will restart BOS DraneTia if this option is specified...</b></para>
        /// <para>You can start BOS DraneTia for a specific company and map the drives accordingly, but only one company per session (/sys_loc parameter of the exe).</para>
        /// <para>The BOS DraneTia client always uses the first mapped drive that it finds in the drivemaps.ini !</para>
        /// <para>This means that you cannot connect to company x and company y with the same client instance because they are for example using the AVDATA drive mapping.</para>
        /// <para>You will always be connected to the first company you connected to. To solve this we use the /sys_loc parameter to start BOS DraneTia for the company we need.</para>
        /// <para>As we do not explicitly stop Business OS DraneTia (each time an other instance would be started by a request for another company) the application starts to overflow...</para>
        /// <para>Thereby also the "yield" problem: the Com Interface does not correctly answer/reply to calls while you perform the UI Yield function to "stay alive"...</para>
        /// </remarks>
        public string SystemTablesLocation { get; set; }     // directory containing the system tables file NAV_SYSS.ADS

        /// <summary>
        /// The returned communicator is cached by the base configuration, which keeps ownership of
        /// it, so it is not disposed here.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected override CommunicatorBase CreateCommunicator()
        {
            // The communicator reads SystemTablesLocation once, in its constructor. Changes made
            // to this configuration afterwards do not reach an existing communicator.
            return new ComCommunicator(this);
        }
    }
}
