using DraneTia.Brisavio2.BrisavioDebtorService;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Creates the <see cref="DebtorServiceSoapClient"/> for a remote address.
  /// </summary>
  public interface IDebtorClientFactory
  {
    DebtorServiceSoapClient CreateClient(string remoteAddress, BrisavioConnectionSettings connectionSettings);
  }
}
