using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Configuration for the File Communicator.
    /// Create one by using one of the Create functions and set the appropriate options on the configuration object.
    /// Provide a configuration object when creating an instance of the <see cref="FileCommunicator"/> Communicator and use that communicator.
    /// Also supports loading the configuration from config files.
    /// </summary>
    public sealed class FileCommunicatorConfiguration : CommunicatorConfigurationBase
    {
        /// <summary>
        /// Path of scriptDirectory
        /// </summary>
        public string ScriptPath { get; set; }     // location of script directory
        /// <summary>
        /// Path of the directory where the DraneTia data files are located.
        /// </summary>
        public string EventPath { get; set; }      // directory where the data files are located
        /// <summary>
        /// FileMask that is used in the directory where the DraneTia data files are located when retrieving data.
        /// </summary>
        public string EventFileMask { get; set; }  // file mask in data file directory
        /// <summary>
        /// Number of milliseconds to wait for a response before Timing out with a TimeOutException.
        /// </summary>
        public int Timeout { get; set; } = 30000;  // timeout  - ms to wait for the script to process the event
        /// <summary>
        /// Delete the response from the directory when the timeout is reached.
        /// </summary>
        public bool DeleteResponse { get; set; }   // delete the response file in case of timeout

        /// <summary>
        /// The communicator is cached by the base class and owned by it.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected override CommunicatorBase CreateCommunicator()
        {
            return new FileCommunicator(this);
        }

        /// <summary>
        /// Function to clone a configuration instance
        /// </summary>
        /// <returns>a cloned instance of the configuration</returns>
        public FileCommunicatorConfiguration Clone()
        {
            // This is a shallow copy. All members are strings, ints or bools, so the copy is
            // independent of the original.
            return (FileCommunicatorConfiguration)MemberwiseClone();
        }
    }
}
