using System;
using System.Linq;
using System.ServiceProcess;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Controllers for the Windows services on this machine.
    /// </summary>
    public sealed class ServiceControllerFactory : IServiceControllerFactory
    {
        public bool ServiceExists(string serviceName)
        {
            // Service names are compared ignoring case, as Windows does.
            return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }

        public IServiceController CreateServiceController(string serviceName)
        {
            // Creating the controller does not check that the service exists; a missing service
            // fails on first use.
            return new WindowsServiceController(new ServiceController(serviceName));
        }

        private sealed class WindowsServiceController : IServiceController
        {
            private readonly ServiceController _controller;

            public WindowsServiceController(ServiceController controller)
            {
                _controller = controller;
            }

            public ServiceControllerStatus Status => _controller.Status;

            /// <summary>
            /// Start and Stop return without waiting for the service to reach its new state.
            /// </summary>
            public void Start() => _controller.Start();

            public void Stop() => _controller.Stop();
        }
    }
}
