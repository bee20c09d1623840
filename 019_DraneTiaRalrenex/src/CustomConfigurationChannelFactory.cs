/*
 * Channel factory whose endpoint binding is built in code as a transport-secured basic HTTP
 * binding with fixed timeouts and size limits.
 */
using System;
using System.ServiceModel;

namespace DraneTia.Ralrenex
{
    internal class CustomConfigurationChannelFactory<TChannel>
       : ChannelFactory<TChannel>
    {
        public CustomConfigurationChannelFactory(System.Configuration.Configuration configuration)
            : base(CreateBinding())
        {
            // default case
        }

        private static System.ServiceModel.Channels.Binding CreateBinding()
        {
            var returnObject = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            returnObject.CloseTimeout = TimeSpan.FromMinutes(1);
            returnObject.OpenTimeout = TimeSpan.FromMinutes(1);
            returnObject.ReceiveTimeout = TimeSpan.FromMinutes(10);
            returnObject.SendTimeout = TimeSpan.FromMinutes(1);
            // In buffered transfer mode WCF requires MaxBufferSize to equal
            // MaxReceivedMessageSize, so both limits must be changed together.
            returnObject.MaxBufferSize = 4000000;
            returnObject.MaxBufferPoolSize = 524288L;
            returnObject.MaxReceivedMessageSize = 4000000L;
            returnObject.TextEncoding = System.Text.Encoding.UTF8;
            returnObject.TransferMode = TransferMode.Buffered;
            // Reader quotas use the same 4,000,000 limit, so a single long string or array is not
            // rejected before the message size limit is reached.
            returnObject.ReaderQuotas.MaxStringContentLength = 4000000;
            returnObject.ReaderQuotas.MaxArrayLength = 4000000;

            return returnObject;
        }
    }
}
