namespace DraneTia.CytaDor.WebViewer
{
  /// <summary>
  /// Standard window message ids the viewer sends.
  /// </summary>
  internal enum Win32
  {
    WM_CLOSE = 0x0010,
  }
}
