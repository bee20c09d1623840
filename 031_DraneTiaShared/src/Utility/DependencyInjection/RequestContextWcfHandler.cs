/*
 * Ties a component's lifetime to the current WCF operation. One handler per lifestyle id is cached
 * in the operation state's items. When the operation ends, the handler evicts its item through the
 * lifestyle manager. Get creates and caches the handler on first use within an operation, and the
 * constructor hooks the end-of-operation event that drives the eviction.
 */
using System;
using System.Globalization;
using DraneTia.Shared.Communication;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    internal class RequestContextWcfHandler :
        IRequestContextHandler
    {
        private readonly RequestContextLifestyleManager _lifestyleManager;

        private RequestContextWcfHandler(RequestContextLifestyleManager lifestyleManager)
        {
            _lifestyleManager = lifestyleManager;
            // Subscribes on the operation state that is current at construction, so a handler must
            // be created inside an operation; Get ensures this by checking for a state first.
            WcfOperationState.Current.OperationEnded += OperationState_OperationEnded;
        }

        public object Item { get; set; }

        /// <summary>
        /// Gets an instance of the RequestContextWcfHandler class
        /// </summary>
        /// <param name="lifestyleManager">lifestyle manager</param>
        /// <returns>RequestContextWcfHandler instance</returns>
        /// <exception cref="InvalidOperationException">The component can only be used from a WCF operation.</exception>
        /// <exception cref="InvalidOperationException">The component can only be used from a attributed contract service.</exception>
        public static RequestContextWcfHandler Get(RequestContextLifestyleManager lifestyleManager)
        {
            WcfOperationState operationState = WcfOperationState.Current;

            if (operationState == null)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                    "The '{0}' class can only be use from a WCF operation.", typeof(RequestContextWcfHandler)));
            }

            // Get refuses to create a handler when events are not enabled, because eviction
            // depends on OperationEnded being raised.
            if (!operationState.EventsEnabled)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                    "The '{0}' attribute must be applied to service contact implementation.", typeof(WcfStateAttribute)));
            }

            // The as cast yields null when nothing, or an object of another type, is stored under
            // the id, and a new handler then takes that slot.
            RequestContextWcfHandler requestContextWcfHandler =
                operationState.Items[lifestyleManager.LifestyleId] as RequestContextWcfHandler;

            if (requestContextWcfHandler == null)
            {
                requestContextWcfHandler = new RequestContextWcfHandler(lifestyleManager);
                operationState.Items[lifestyleManager.LifestyleId] = requestContextWcfHandler;
            }

            return requestContextWcfHandler;
        }

        private void OperationState_OperationEnded(object sender, WcfOperationEventArgs e)
        {
            if (Item != null)
            {
                _lifestyleManager.Evict(Item);
            }

            WcfOperationState operationState = WcfOperationState.Current;

            if (operationState != null)
            {
                // Detaches from whichever operation state is current when the event fires, so this
                // handler is not called again from it.
                operationState.OperationEnded -= OperationState_OperationEnded;
            }
        }
    }
}
