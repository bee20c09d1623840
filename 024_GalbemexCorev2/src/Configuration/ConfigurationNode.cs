namespace Galbemex.Core.v2.Configuration
{
  using System;
  using System.Linq;

  /// <summary>
  /// A node keeps only its settings; structure and naming are all delegated to the provider.
  /// </summary>
  public abstract class ConfigurationNode : ConfigurationSettings, IConfigurationNode
  {
    ConfigurationProvider m_provider;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ConfigurationNode( ConfigurationProvider provider )
    {
      m_provider = provider;
    }

    /// <summary>
    /// Get parent node
    /// </summary>
    public virtual IConfigurationNode Parent
    {
      // Null at the root.
      get { return m_provider.GetParent( this ); }
    }

    /// <summary>
    /// Get child nodes
    /// </summary>
    public virtual IConfigurationNode[] Children
    {
      get { return m_provider.GetChildren( this ); }
    }

    /// <summary>
    /// Get child names
    /// </summary>
    public virtual string[] ChildNames
    {
      get { return m_provider.GetChildNames( this ); }
    }

    /// <summary>
    /// Full path name of node
    /// </summary>
    public string FullPath
    {
      get { return m_provider.GetFullPath( this ); }
    }

    /// <summary>
    /// Returns local name
    /// </summary>
    public string Name
    {
      get { return m_provider.GetName( this ); }
    }

    /// <summary>
    /// Get Child node through relative name - might fail with an exception if path doesnt exist.
    /// </summary>
    public virtual IConfigurationNode GetChild( string relativeName )
    {
      return m_provider.GetChild( this, relativeName );
    }

    /// <summary>
    /// Returns provider for node
    /// </summary>
    public IConfigurationProvider Provider
    {
      get { return m_provider; }
    }

    /// <summary>
    /// Update this node to match other node
    /// </summary>
    /// <returns>True if node was updated</returns>
    public virtual bool UpdateTo( IConfigurationNode node )
    {
      return m_provider.Update( this, node );
    }

    /// <summary>
    /// Test if node if empty. This differs from regular testing
    /// for empty settings, because it also takes child nodes into concern.
    /// </summary>
    public virtual bool IsEmpty
    {
      get
      {
        // Children can be built on demand, so settings are checked first as the cheaper test.
        if( Count != 0 ) return false;

        IConfigurationNode[] children = Children;
        return children == null ||
               children.Length == 0;
      }
    }

    /// <summary>
    /// Get settings storage.
    /// </summary>
    [Obsolete( "Use 'this' directly instead" )]
    public IConfigurationSettings Settings
    {
      get { return this; }
    }
  }
}
