using System;
using System.Runtime.InteropServices;

namespace DraneTia.Brisavio2.Dto
{
  /// <summary>
  /// A Brisavio salary run as the host reads it.
  /// </summary>
  [ComVisible(true)]
  public class RunInfo
  {
    public int Id { get; set; }
    public int Number { get; set; }
    public int Year { get; set; }
    public int PeriodStart { get; set; }
    public int PeriodEnd { get; set; }
    public string Description { get; set; }
    public DateTime RunAt { get; set; }
    public bool IsLocked { get; set; }
  }
}
