using System;
using System.Collections;
using System.Web;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// Manages access to the current http context. Default implementation.
    /// </summary>
    internal sealed class HttpContextManager :
        IHttpContextManager
    {
        /// <summary>
        /// One process-wide instance, created lazily under this lock. It holds no per-request
        /// state: every member reads HttpContext.Current at call time.
        /// </summary>
        static readonly object _currentLock = new object();
        static IHttpContextManager _current;

        /// <summary>
        /// Gets the context manager.
        /// </summary>
        public static IHttpContextManager Current
        {
            get
            {
                if (_current == null)
                {
                    lock (_currentLock)
                    {
                        if (_current == null)
                        {
                          _current = new HttpContextManager();
                        }
                    }
                }

                return _current;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the context is a web context.
        /// </summary>
        public bool IsHttpContext
        {
            // False on threads that are not serving a request, such as a WCF operation.
            get { return HttpContext.Current != null; }
        }

        /// <summary>
        /// Gets the items from the context from the context manager.
        /// </summary>
        public IDictionary Items
        {
            get
            {
                ValidateContext();
                return HttpContext.Current.Items;
            }
        }

        /// <summary>
        /// Gets the http module collection from the context manager.
        /// </summary>
        public HttpModuleCollection ApplicationModules
        {
            get
            {
                ValidateContext();

                // Modules of the HttpApplication instance that serves the current request.
                return HttpContext.Current.ApplicationInstance.Modules;
            }
        }

        /// <summary>
        /// Gets the http response from the context manager.
        /// </summary>
        public HttpResponse Response
        {
            get
            {
                ValidateContext();
                return HttpContext.Current.Response;
            }
        }

        /// <summary>
        /// Guards the accessors: outside a request they throw InvalidOperationException rather than
        /// failing on a null HttpContext.Current.
        /// </summary>
        void ValidateContext()
        {
            if (!IsHttpContext)
            {
                throw new InvalidOperationException("The current context is not a http context.");
            }
        }
    }
}
