using System;
using System.Runtime.InteropServices;
using DraneTia.Shared.Service;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Represents connection settings
  /// </summary>
  [ComVisible(true)]
  public class BrisavioConnectionSettings : ConnectionSettings
  {
    /// <summary>
    /// Gets or sets a value indicating the receive timeout
    /// </summary>
    public TimeSpan ReceiveTimeout { get; set; }

    /// <summary>
    /// Gets or sets a value indicating the maximum string content length
    /// </summary>
    public int MaxStringContentLength { get; set; }
  }
}
