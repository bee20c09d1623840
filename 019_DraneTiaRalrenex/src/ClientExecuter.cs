/*
 * Runs a service action while turning WCF failures into the library's own exception messages, and
 * offers the polling wait used by the asynchronous clients.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using DraneTia.Ralrenex.Properties;

namespace DraneTia.Ralrenex
{
    internal static class ClientExecuter
    {
        internal static void Execute(ClientChannel<RalrenexWebService.DocumentServicesPortType> channel, Action<ClientChannel<RalrenexWebService.DocumentServicesPortType>> action)
        {
            try
            {
                action.Invoke(channel);
            }
            catch (FaultException exception)
            {
                // FaultException derives from CommunicationException, so this catch must stay
                // before the next one; the new exception carries only the message text.
                throw new FaultException(exception.Message);
            }
            catch (CommunicationException exception)
            {
                throw new CommunicationException(string.Format(CultureInfo.CurrentCulture, Resources.ExceptionUnableToCreateWebServiceConnection, exception.Message), exception);
            }
            catch (TimeoutException exception)
            {
                throw new CommunicationException(Resources.ExceptionWebServiceRequestTimeout, exception);
            }
        }

        /// <summary>
        /// Polls until the asynchronous call has completed or the timeout (in milliseconds, or
        /// Timeout.Infinite) has elapsed.
        /// </summary>
        internal static void WaitForCompletion(Func<bool> completed, int timeout)
        {
            int start = Environment.TickCount;
            // The unchecked tick difference stays correct when Environment.TickCount wraps past
            // int.MaxValue, and a timeout of 0 checks completion once and returns.
            while (!completed() && (timeout == Timeout.Infinite || unchecked(Environment.TickCount - start) < timeout))
            {
                Thread.Sleep(1);
            }
        }
    }
}
