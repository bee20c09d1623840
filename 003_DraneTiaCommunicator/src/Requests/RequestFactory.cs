namespace DraneTia.Communicator.Requests
{
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Communicator.Managers;
    using DraneTia.Shared.Utility;

    /// <summary>
    /// Default implementation of IRequestFactory. Be sure to replace this instance if needed, connections initiated before
    /// the instance replacement could still use the old instance.
    /// </summary>
    public class RequestFactory : IRequestFactory
    {
        private static IRequestFactory _instance = null;

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static IRequestFactory Instance
        {
            get
            {
                // Falls back to the shared default factory only while nothing has been set;
                // setting null goes back to it.
                return _instance ?? Singleton<RequestFactory>.Instance;
            }

            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="RequestFactory"/> class from being created.
        /// </summary>
        protected RequestFactory()
        {
        }

        #region IRequestFactory Members

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="TRequest">The type of the request.</typeparam>
        /// <typeparam name="TResponse">The type of the response.</typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public virtual TRequest CreateRequest<TRequest, TResponse>()
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase
        {
            return CreateRequest<TRequest, TResponse>(ConnectionManager.CurrentConfiguration);
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="configSectionName"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public virtual TRequest CreateRequest<TRequest, TResponse>(string configSectionName)
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase
        {
            // Throws if the section is missing (null cast) or is not a
            // CommunicatorConfigurationBase.
            CommunicatorBase communicator = ((CommunicatorConfigurationBase)ConfigurationManager.GetSection(configSectionName)).GetCommunicator();
            return CreateRequest<TRequest, TResponse>(communicator);
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <typeparam name="TResponse"></typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Type.InvokeMember(System.String,System.Reflection.BindingFlags,System.Reflection.Binder,System.Object,System.Object[])")]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public virtual TRequest CreateRequest<TRequest, TResponse>(CommunicatorBase communicator)
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase
        {
            // Request types hide their constructors, so non-public binding is needed. Only the
            // communicator is set; all other settings keep their defaults.
            var request = typeof(TRequest).InvokeMember(
                                                typeof(TRequest).Name,
                                                BindingFlags.CreateInstance |
                                                BindingFlags.NonPublic |
                                                BindingFlags.Instance,
                                                null,
                                                null,
                                                null) as TRequest;

            request.Communicator = communicator;
            return request;
        }
        #endregion
    }
}
