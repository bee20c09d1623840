using System;
using System.Globalization;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// Manages a component that has a lifestyle of type Request context.
    /// </summary>
    internal class RequestContextHttpHandler :
        IRequestContextHandler,
        IHandleHttpEndRequest
    {
        /// <summary>
        /// The lifestyle manager that produced Item. EndRequest hands Item back to it for eviction.
        /// </summary>
        RequestContextLifestyleManager _lifestyleManager;

        RequestContextHttpHandler(RequestContextLifestyleManager lifestyleManager)
        {
            _lifestyleManager = lifestyleManager;
        }

        /// <summary>
        /// Gets an instance of the RequestContextHttpHandler class
        /// </summary>
        /// <param name="lifestyleManager">lifestyle manager</param>
        /// <returns>RequestContextHttpHandler instance</returns>
        /// <exception cref="InvalidOperationException">The component can only be used from a http request.</exception>
        public static RequestContextHttpHandler Get(RequestContextLifestyleManager lifestyleManager)
        {
            // Checked before touching the module, so the error names this class.
            if (!HttpContextManager.Current.IsHttpContext)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                   "The '{0}' class can only be used from a http request.", typeof(RequestContextHttpHandler)));
            }

            // One handler per lifestyle id per request. The handler stored earlier in this request
            // is reused; otherwise a new one is created and stored, so that EndRequest finds it.
            RequestContextHttpHandler requestContextHttpHandler =
                HttpContextInterceptorModule.Get(lifestyleManager.LifestyleId) as RequestContextHttpHandler;

            if (requestContextHttpHandler == null)
            {
                requestContextHttpHandler = new RequestContextHttpHandler(lifestyleManager);
                HttpContextInterceptorModule.Set(lifestyleManager.LifestyleId, requestContextHttpHandler);
            }

            return requestContextHttpHandler;
        }

        /// <summary>
        /// Gets or sets the item being managed.
        /// </summary>
        public object Item { get; set; }

        void IHandleHttpEndRequest.EndRequest()
        {
            // Item stays null when nothing was resolved during this request, and then there is
            // nothing to evict.
            if (Item != null)
            {
                _lifestyleManager.Evict(Item);
            }
        }
    }
}
