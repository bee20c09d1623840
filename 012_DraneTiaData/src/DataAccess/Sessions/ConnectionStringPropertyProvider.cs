/*
 * Supplies a connection string read once, at construction, from the
 * sessionFactory.connectionString configuration property, and reports no identity key.
 */
using System;
using DraneTia.Data.DataAccess.Cfg;

namespace DraneTia.Data.DataAccess.Sessions
{
  public sealed class ConnectionStringPropertyProvider : IConnectionStringProvider, IDataIdentityProvider
  {
    // OUTPUT: connection string to connect to database
    private string _connectionString;

    // INPUT: configuration used to get connection string 
    public ConnectionStringPropertyProvider(
    DataAccessConfiguration configuration)
    {
      if (configuration == null)
      {
        throw new ArgumentNullException(nameof(configuration));
      }

      // A missing property throws ConfigurationException while the provider is being built, not
      // later when a connection string is requested.
      if (!configuration.Properties.TryGetValue("sessionFactory.connectionString", out _connectionString))
      {
        throw new ConfigurationException("When sessionFactory.identityMapping.class " +
          "does not configure an implementation of IConnectionStringProvider, the sessionFactory element " +
          "must configure a 'connectionString' property.");
      }
    }

    public string GetConnectionString()
    {
      return _connectionString;
    }

    public string GetIdentityKey()
    {
      // Returns null, where NullDataIdentityProvider returns an empty string.
      return null;
    }
  }
}
