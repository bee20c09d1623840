using System.Runtime.InteropServices;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// The outcome of a Brisavio call: an <see cref="Brisavio2.ErrorNumber"/> value (or the Brisavio
  /// error number from a fault), its message, and the result of a successful call.
  /// </summary>
  [ComVisible(true)]
  public class ClientResult
  {
    public int ErrorNumber { get; set; }
    public string ErrorMessage { get; set; }
    public object Result { get; set; }
  }
}
