/*
 * Client endpoint behaviour that registers a message inspector, which writes every outgoing SOAP
 * request and every incoming reply to disk as XML. Requests go to a file named RQ and replies to a
 * file named RS in one fixed folder, so each call overwrites the previous one. The behaviour's
 * other three hooks do nothing.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Galbemex.Licensing.Client
{
    internal class LoggingBehaviour : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.ClientMessageInspectors.Add(new LoggingClientMessageInspector());
        }

        void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
        {
        }
    }

    internal class LoggingClientMessageInspector : IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // WCF hands the Guid returned here back as correlationState to AfterReceiveReply for
            // the matching reply.
            var correlationId = Guid.NewGuid();
            SaveLog(ref request, correlationId, "RQ");
            return correlationId;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            var correlationId = (Guid)correlationState;
            SaveLog(ref reply, correlationId, "RS");
        }

        private void SaveLog(ref Message request, Guid correlationId, string suffix)
        {
            var outbox = @"C:\temp\soap\" + suffix;
            // Buffering reads the message, after which the original cannot be read again. That is
            // why request is replaced below with a fresh copy through the ref parameter.
            using (MessageBuffer tempBuffer = request.CreateBufferedCopy(int.MaxValue))
            {
                var path = Path.GetDirectoryName(outbox);
                // CreateDirectory does nothing when the folder already exists.
                if (path != null) Directory.CreateDirectory(path);
                using (FileStream xw = File.Create(outbox))
                using (var msg = tempBuffer.CreateMessage())
                using (var writer = XmlWriter.Create(xw))
                {
                    msg.WriteMessage(writer);
                }

                request = tempBuffer.CreateMessage();
            }
        }
    }
}
