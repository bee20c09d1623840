using System.Runtime.InteropServices;

namespace DraneTia.Brisavio2.Dto
{
  /// <summary>
  /// The Brisavio environment (domain and subdomain) of a debtor.
  /// </summary>
  [ComVisible(true)]
  public class Environment
  {
    public string Domain { get; set; }
    public string SubDomain { get; set; }
  }
}
