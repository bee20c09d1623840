using System.Diagnostics.CodeAnalysis;
using DraneTia.Communicator.Communicators;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// Creates an instance of a request from the specified type.
    /// </summary>
    public interface IRequestFactory
    {
        /// <summary>
        /// Creates a request using the supplied configuration section.
        /// </summary>
        /// <typeparam name="TRequest">Type of request to create</typeparam>
        /// <typeparam name="TResponse">Type of response this request generates.</typeparam>
        /// <param name="configSectionName">Name of section within the request configuration file.</param>
        /// <returns>An instance of the requested request object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        TRequest CreateRequest<TRequest, TResponse>(string configSectionName)
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase;

        /// <summary>
        /// Creates a request using the supplied configuration section.
        /// </summary>
        /// <typeparam name="TRequest">Type of request to create</typeparam>
        /// <typeparam name="TResponse">Type of response this request generates.</typeparam>
        /// <param name="communicator">Communicator instance with which to initialize the request</param>
        /// <returns>An instance of the requested request object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        TRequest CreateRequest<TRequest, TResponse>(CommunicatorBase communicator) 
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase;

        /// <summary>
        /// Creates the specified request.
        /// </summary>
        /// <typeparam name="TRequest">The type of the T request.</typeparam>
        /// <typeparam name="TResponse">The type of the T response.</typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        TRequest CreateRequest<TRequest, TResponse>() 
            where TRequest : RequestBase<TResponse>
            where TResponse : ResponseBase;
    }
}
