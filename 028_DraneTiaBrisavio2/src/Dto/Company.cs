using System.Runtime.InteropServices;

namespace DraneTia.Brisavio2.Dto
{
  /// <summary>
  /// A Brisavio company as the host reads it.
  /// </summary>
  [ComVisible(true)]
  public class Company
  {
    public int Id { get; set; }
    public string Name { get; set; }
    public int Number { get; set; }
    public string SalaryDeclarationPeriod { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string FaxNumber { get; set; }
    public string Website { get; set; }
  }
}
