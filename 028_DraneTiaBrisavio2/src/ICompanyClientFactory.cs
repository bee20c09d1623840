using DraneTia.Brisavio2.BrisavioCompanyService;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Creates the <see cref="CompanyServiceSoapClient"/> for a remote address.
  /// </summary>
  internal interface ICompanyClientFactory
  {
    CompanyServiceSoapClient CreateClient(string remoteAddress, BrisavioConnectionSettings connectionSettings);
  }
}
