/*
 * Keeps per-request components in a Hashtable stored in the current HTTP context items under one
 * fixed key, addressed by Guid, and releases them when the request ends. BeginRequest installs a
 * fresh table and EndRequest calls EndRequest on each stored entry. Between those two events, Set
 * and Get read and write the table for callers such as RequestContextHttpHandler. Get first
 * checks, through a static flag, that this module is registered, because without it no table is
 * ever created for a request.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Web;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// Module used by the request context lifestyle manager to intercept http application ends and release all
    /// components created for this specific http request.
    /// </summary>
    public sealed class HttpContextInterceptorModule : IHttpModule
    {
        /// <summary>
        /// Key under which the per-request table lives in the context items; every member that
        /// reads or writes the table uses this same key.
        /// </summary>
        const string _itemKeyName = "HttpContextInterceptorModule";
        /// <summary>
        /// Shared by all requests; once true, CheckModuleLoaded does nothing further.
        /// </summary>
        static bool _moduleChecked;

        // Raise an exception if the module is not registered.
        static void CheckModuleLoaded()
        {
            if (!_moduleChecked)
            {
                bool moduleLoaded = false;

                HttpModuleCollection modules = HttpContextManager.Current.ApplicationModules;

                // Scans the application's modules from last to first and stops at the first whose
                // type passes the IsAssignableFrom test against this class.
                for (int i = modules.Count - 1; i >= 0; i--)
                {
                    if (modules[i].GetType().IsAssignableFrom(typeof(HttpContextInterceptorModule)))
                    {
                        moduleLoaded = true;
                        break;
                    }
                }

                // The flag is set before the result is acted on, so the exception below can only
                // be raised on the first check; later calls skip the scan entirely.
                _moduleChecked = true;

                if (!moduleLoaded)
                {
                    Type moduleType = typeof(HttpContextInterceptorModule);
#pragma warning disable CA1307 // Specify StringComparison
                    // The message fills {0} with the short type name and {1} with the
                    // assembly-qualified name, giving configuration to paste for both classic and
                    // integrated pipeline modes.
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, @"The HttpContextInterceptorModule is not registered. 
                        Add the following sections to the web.config:

                        <system.web>
                            <!-- Modules for when running in IIS classic mode -->
                            <httpModules>  
                              <add name=""{0}"" type=""{1}""/>
                		    </httpModules> 
                        </system.web>

                        <system.webServer>
                            <modules>
                                <!-- Modules for when running in IIS integrated mode -->
                                <add name=""{0}"" type=""{1}""/>
                            </modules>
                        </system.webServer>


                    ", moduleType.Name, moduleType.AssemblyQualifiedName));
#pragma warning restore CA1307 // Specify StringComparison
                }
            }
        }

        public void Init(HttpApplication context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Both handlers are needed: BeginRequest creates the table that Set and Get require,
            // and EndRequest releases what was stored in it.
            context.BeginRequest += new EventHandler(context_BeginRequest);
            context.EndRequest += new EventHandler(context_EndRequest);
        }

        void context_BeginRequest(object sender, EventArgs e)
        {
            // Insert a sub structure for the current request instances in the http context items
            HttpContextManager.Current.Items[_itemKeyName] = new Hashtable();
        }

        void context_EndRequest(object sender, EventArgs e)
        {
            Hashtable hashtable = HttpContextManager.Current.Items[_itemKeyName] as Hashtable;
            // A missing table is tolerated only for redirect responses; for any other status
            // BeginRequest did not run for this request, and the error is raised.
            if (hashtable == null)
            {
                // context.Response.Redirect() causes ASP.NET to skip begin-request logic but still end-request. This is ASP.NET behaviour.
                // Don't fret, the container is evicted. 
                // We don't want unhandled exceptions in the configuration tool used on management site.
                if (!IsRequestRedirected())
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} is missing from httpcontext items", _itemKeyName));
                }
            }
            else
            {
                foreach (object key in hashtable.Keys)
                {
                    // Values enter the table only through Set, which takes an
                    // IHandleHttpEndRequest, so this cast holds for each entry.
                    IHandleHttpEndRequest obj = (IHandleHttpEndRequest)hashtable[key];

                    obj.EndRequest();
                }
            }
        }

        static bool IsRequestRedirected()
        {
            // Any 3xx status counts as a redirect: 302 gives true, while 299 and 400 give false.
            return ((HttpContextManager.Current.Response.StatusCode >= 300) && (HttpContextManager.Current.Response.StatusCode < 400));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Overwrites any entry already stored under the same id. Unlike Get, it does not check
        /// that the module is registered.
        /// </summary>
        internal static void Set(Guid id, IHandleHttpEndRequest obj)
        {
            Hashtable hashtable = HttpContextManager.Current.Items[_itemKeyName] as Hashtable;
            if (hashtable == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} is missing from httpcontext items", _itemKeyName));
            }
            hashtable[id] = obj;
        }

        /// <summary>
        /// Returns null when nothing is stored under the id; RequestContextHttpHandler.Get takes
        /// that as its cue to create a handler and store it with Set.
        /// </summary>
        internal static object Get(Guid id)
        {
            CheckModuleLoaded();

            Hashtable hashtable = HttpContextManager.Current.Items[_itemKeyName] as Hashtable;
            if (hashtable == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} is missing from httpcontext items", _itemKeyName));
            }
            return hashtable[id];
        }
    }
}
