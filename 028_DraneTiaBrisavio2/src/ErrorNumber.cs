namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Error numbers of a <see cref="ClientResult"/> for failures that carry no Brisavio error number.
  /// </summary>
  public enum ErrorNumber
  {
    NoError = 0,
    Timeout = 1,
    CommunicationError = 2,
    Unknown = 3,
  }
}
