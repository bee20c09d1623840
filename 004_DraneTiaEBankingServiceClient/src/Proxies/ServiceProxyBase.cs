/*
 * Base class for the service proxies: it holds the service object they forward to and disposes of
 * that object together with the proxy.
 */
using System;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    public abstract class ServiceProxyBase<T>
        : IServiceProxy<T>
        where T : class
    {
        protected ServiceProxyBase()
        {}

        protected T WebService { get; private set; }

        /// <summary>
        /// This is reachable only through IServiceProxy&lt;T&gt;; until it runs, WebService is null
        /// and derived calls through it throw a NullReferenceException.
        /// </summary>
        void IServiceProxy<T>.InitProxy(T webService)
        {
            if (webService == null)
                throw new ArgumentNullException(nameof(webService));

            WebService = webService;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                var disposableWebService = (WebService as IDisposable);

                if (disposableWebService != null)
                    disposableWebService.Dispose();

                // Clearing the reference makes a second Dispose a no-op.
                WebService = null;
            }
        }
    }
}
