/*
 * Creates a new channel factory on every call and hands it the given connection settings, which
 * the factory uses to build its endpoint binding and address.
 */
using DraneTia.Shared.Service;

namespace DraneTia.SbrPortal
{

    public sealed class CustomConfigurationChannelFactoryFactory : IChannelFactoryFactory
    {
        #region IChannelFactoryFactory implementation

        public ICustomConfigurationChannelFactory<TChannel> CreateChannelFactory<TChannel>(ConnectionSettings connectionSettings)
        {
            return new CustomConfigurationChannelFactory<TChannel>(connectionSettings);
        }
        #endregion

    }
}
