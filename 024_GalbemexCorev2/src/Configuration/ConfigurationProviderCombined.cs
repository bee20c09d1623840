/*
 * Builds a provider whose nodes merge a separate in-memory writer provider with an ordered list of
 * backend providers. Each backend reports its new nodes through NewNodeDelegate, which creates a
 * node at the same path here. This keeps the provider's own tree in step with the paths of its
 * backends. Child names are merged from the inherited tree and every backend. Every node created
 * here is a ConfigurationNodeCombined that reads and writes through the layers.
 */
namespace Galbemex.Core.v2.Configuration
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public class ConfigurationProviderCombined : ConfigurationProviderInMemory
  {
    IConfigurationProvider m_writer;
    LinkedList<IConfigurationProvider> m_backendProviders
    = new LinkedList<IConfigurationProvider>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public ConfigurationProviderCombined( string name )
      : base( name )
    {
      // The writer is a separate provider, so values written through combined nodes never reach
      // the backends.
      m_writer = new ConfigurationProviderInMemory( "Writer:" + name );
      // Makes the root node exist from the start.
      GetConfiguration( "", true );
    }

    /// <summary>
    /// Informed about new node added in one of the providers
    /// </summary>
    private void NewNodeDelegate( IConfigurationProvider prov,
                                  IConfigurationNode newNode )
    {
      // Create true only makes the path exist here; the values stay in the backend and are read
      // through the combined node.
      GetConfiguration( newNode.FullPath, true );
    }

    /// <summary>
    /// Add provider last
    /// </summary>
    public void AddProviderLast( IConfigurationProvider prov )
    {
      prov.AddListener( new ConfigurationNodeAddedDelegate( NewNodeDelegate ) );
      BackendProviders.AddLast( prov );
    }

    /// <summary>
    /// Add provider now as first element to search in
    /// </summary>
    public void AddProviderFirst( IConfigurationProvider prov )
    {
      prov.AddListener( new ConfigurationNodeAddedDelegate( NewNodeDelegate ) );
      // Backends are searched in list order, so a provider added first shadows settings of the
      // same name in the ones after it.
      BackendProviders.AddFirst( prov );
    }

    public LinkedList<IConfigurationProvider> BackendProviders
    {
      get { return m_backendProviders; }
    }

    public IConfigurationProvider Writer
    {
      get { return m_writer; }
      set { m_writer = value; }
    }

    private void RemoveDuplicates( List<string> names )
    {
      for( int i = 0; i < names.Count; i++ )
      {
        string name = names[ i ];

        int j = i + 1;
        while( j < names.Count )
        {
          // Uses Naming.IsSameName, the provider's rule for equal names, and keeps the first
          // occurrence of each name.
          if( Naming.IsSameName( name, names[ j ] ) )
            names.RemoveAt( j );
          else
            j++;
        }
      }
    }

    /// <summary>
    /// Child names of node
    /// </summary>
    public override string[] GetChildNames( IConfigurationNode node )
    {
      string path = node.FullPath;
      List<string> names = new List<string>();

      string[] sublist = base.GetChildNames( node );
      if( sublist != null ) names.AddRange( sublist );

      foreach( IConfigurationProvider back in BackendProviders )
      {
        // Backends without a node at this path add nothing; create false keeps them from gaining
        // one.
        IConfigurationNode backnode = back.GetConfiguration( path, false );
        if( backnode != null )
        {
          sublist = backnode.ChildNames;
          if( sublist != null ) names.AddRange( sublist );
        }
      }

      RemoveDuplicates( names );

      return names.ToArray();
    }

    protected override IConfigurationNode CreateNode( string localPath )
    {
      // The local path becomes the combined node's m_name, which it later uses to look up the same
      // path in each layer.
      return new ConfigurationNodeCombined( this, localPath );
    }
  }
}
