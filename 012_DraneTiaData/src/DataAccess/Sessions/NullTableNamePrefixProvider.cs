/*
 * Table name prefix provider that always returns null as the prefix.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
  public class NullTableNamePrefixProvider : ITableNamePrefixProvider
  {
    #region ITableNamePrefixProvider Members

    public string GetTableNamePrefix()
    {
      return null;
    }

    #endregion
  }
}
