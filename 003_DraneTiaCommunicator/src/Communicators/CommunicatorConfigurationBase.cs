using System;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// This base class contains properties that are common to all configuration types.
    /// </summary>
    public abstract class CommunicatorConfigurationBase
    {
        /// <summary>
        /// This is filled lazily by GetCommunicator. One configuration instance therefore shares a
        /// single communicator across all callers.
        /// </summary>
        private CommunicatorBase _communicator;

        /// <summary>
        /// Username that AV Server will login with. Each request can have its own username or override this username.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string LoginUserName { get; set; }
        /// <summary>
        /// Password for the given username
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string LoginPassword { get; set; }
        /// <summary>
        /// Impersonates given user. Users must have impersonation rights
        /// </summary>
        public string ImpersonateUserId { get; set; }
        /// <summary>
        /// Use the default administration. In Business OS DraneTia this is called "current"
        /// </summary>
        public bool UseAVDefaultAdministration { get; set; }
        /// <summary>
        /// Code to identify the administration. Use either this or CompanyCode. Do not use both.
        /// </summary>
        public string AdministrationCode { get; set; }
        /// <summary>
        /// Code to identify the administration indirectly, by identifying the company to get the admin for. Use of tis is deprecated and for compitibility with old communicator. Use either AdministrationCode or CompanyCode.
        /// </summary>
        public string CompanyCode { get; set; }
        /// <summary>
        /// Application Id to get access to, typically AV. This access should be enabled for the licence and user you are trying to login with.
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// Get or create a Communicator for the specified configuration
        /// The created instance is cached within the configuration
        /// </summary>
        /// <returns>the communicator</returns>
        [Obsolete("Use the constructor of the communicator that accepts a configuration object to create an instance of the communicator.")]
        internal CommunicatorBase GetCommunicator()
        {
            // The null check is not synchronized. Two threads calling at the same time can each
            // create a communicator, and only the last one assigned is kept.
            if (_communicator == null)
            {
                _communicator = CreateCommunicator();
            }
            return _communicator;
        }
        /// <summary>
        /// Function to create the Communicator based on the configuration
        /// </summary>
        /// <returns>the communicator</returns>
        protected abstract CommunicatorBase CreateCommunicator();
    }
}
