using System;
using System.Globalization;
using System.ServiceModel;
using DraneTia.Ralrenex.Properties;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Wraps service calls so callers see only FaultException or CommunicationException.
    /// </summary>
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
                // The rethrow keeps only the message, dropping the fault detail, code and stack.
                throw new FaultException(exception.Message);
            }
            catch (CommunicationException exception)
            {
                // FaultException derives from CommunicationException, so it must be caught first
                // or it would be reported as a connection failure.
                throw new CommunicationException(string.Format(CultureInfo.CurrentCulture, Resources.ExceptionUnableToCreateWebServiceConnection, exception.Message), exception);
            }
            catch (TimeoutException exception)
            {
                // Timeouts are turned into CommunicationException so callers need to handle one
                // type fewer.
                throw new CommunicationException(Resources.ExceptionWebServiceRequestTimeout, exception);
            }
        }
    }
}
