/*
 * Produces the CompanyServiceSoapClient that BrisavioCompanyClient creates fresh for every call
 * and disposes afterwards. CreateBinding turns the connection settings into a BasicHttpBinding
 * with transport security, and CreateClient pairs that binding with an endpoint built from the
 * remote address.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using DraneTia.Brisavio2.BrisavioCompanyService;


namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Creates a system configurable initialized <see cref="CompanyServiceSoapClient"/>.
  /// </summary>
  internal class CompanyServiceClientFactory : ICompanyClientFactory
  {
    /// <inheritdoc/>
    public CompanyServiceSoapClient CreateClient(string remoteAddress, BrisavioConnectionSettings connectionSettings)
    {
      var binding = CreateBinding(connectionSettings);
      // EndpointAddress throws on a string that is not an absolute URI, so a bad remote address
      // fails here, before any service call is made.
      var endPointAddress = new EndpointAddress(remoteAddress);

      return new CompanyServiceSoapClient(binding, endPointAddress);
    }


    // Create a technically configurable BasicHttpBinding, with BasicHttpSecurityMode set to Transport.
    private static Binding CreateBinding(BrisavioConnectionSettings connectionSettings)
    {
      var binding = new BasicHttpBinding()
      {
        Security = { 
          Mode = BasicHttpSecurityMode.Transport, 
          Message = { ClientCredentialType = BasicHttpMessageCredentialType.UserName }
        },
        CloseTimeout = connectionSettings.CloseTimeout,
        OpenTimeout = connectionSettings.OpenTimeout,
        SendTimeout = connectionSettings.SendTimeout,
        ReceiveTimeout = connectionSettings.ReceiveTimeout,
        UseDefaultWebProxy = connectionSettings.UseDefaultWebProxy,
        BypassProxyOnLocal = connectionSettings.BypassProxyOnLocal,
        ProxyAddress = connectionSettings.ProxyAddress,
        MaxReceivedMessageSize = connectionSettings.MaxReceivedMessageSize,
      };
      // ReaderQuotas is a nested object of the binding, so this limit is set after the
      // initializer. A response string longer than it, such as a large journal XML, fails to
      // deserialize.
      binding.ReaderQuotas.MaxStringContentLength = connectionSettings.MaxStringContentLength;

      return binding;
    }
  }
}
