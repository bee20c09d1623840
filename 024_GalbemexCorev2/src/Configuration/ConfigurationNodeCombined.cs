/*
 * Presents one configuration node as a layered view over a writer provider and an ordered list of
 * backend providers, all reached by the same path string held in m_name. Reads go to the writer's
 * node first, then to each backend in list order, and the first non-null value wins. Writes go
 * only to the writer's node, which is created on demand. Names merges the names of every layer and
 * drops repeats. Once the first listener is added, change signals from every layer are forwarded
 * to this node's own listeners.
 */
namespace Galbemex.Core.v2.Configuration
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;

  public class ConfigurationNodeCombined : ConfigurationNode
  {
    /// <summary>
    /// Path passed to GetConfiguration on the writer and on each backend. The provider's CreateNode
    /// sets it to the node's local path.
    /// </summary>
    string m_name;
    /// <summary>
    /// Set on the first AddListener call, so the forwarders are attached to the layers only once.
    /// </summary>
    bool m_hasListeners = false;

    public ConfigurationNodeCombined( ConfigurationProviderCombined provider,
                                      string name )
      : base( provider )
    {
      m_name = name;
    }

    /// <summary>
    /// The cast holds because the constructor only accepts a ConfigurationProviderCombined, which
    /// the base stores as the provider.
    /// </summary>
    ConfigurationProviderCombined MyProvider
    {
      get { return ( ConfigurationProviderCombined ) Provider; }
    }


    /// <summary>
    /// Just forwarding changed events from backend to own listeners
    /// </summary>
    private void ListenerForwarder( IConfigurationSettings settings )
    {
      // Raises this node's own change signal whichever layer changed; the settings argument is not
      // used.
      SignalChanged();
    }

    /// <summary>
    /// Add listener that will get called if required setting is added/deleted.
    /// </summary>
    public override void AddListener( ConfigurationSettingsChangedDelegate del )
    {
      if( !m_hasListeners )
      {
        m_hasListeners = true;

        // Only the backends in the list at the time of this first call receive a forwarder. Nodes
        // are fetched with create set to true, so a forwarder can be attached even where a layer
        // had no node yet.
        ConfigurationProviderCombined myprov = MyProvider;
        IConfigurationNode node = myprov.Writer.GetConfiguration( m_name, true );

        //add listener
        node.AddListener( new ConfigurationSettingsChangedDelegate( ListenerForwarder ) );

        //add listener to all backend nodes
        foreach( IConfigurationProvider backend in myprov.BackendProviders )
        {
          node = backend.GetConfiguration( m_name, true );
          node.AddListener( new ConfigurationSettingsChangedDelegate( ListenerForwarder ) );
        }
      }

      base.AddListener( del );
    }

    /// <summary>
    /// Remove listener.
    /// </summary>
    public override void RemoveListener( ConfigurationSettingsChangedDelegate del )
    {
      base.RemoveListener( del );
    }

    public override string GetString( string name )
    {
      ConfigurationProviderCombined p = MyProvider;
      // Looked up with create false, so a layer without a node is skipped rather than created.
      // Example: the writer and the first backend hold no "Port" and the second backend holds
      // "80", so the result is "80".
      IConfigurationNode node = p.Writer.GetConfiguration( m_name, false );

      string result = null;
      if( node != null )
      {
        result = ( ( Galbemex.Core.v2.Text.IStringLookup ) node ).GetString( name );
        if( result != null ) return result;
      }

        foreach( IConfigurationProvider backend in p.BackendProviders )
      {
        node = backend.GetConfiguration( m_name, false );
        if( node != null )
        {
          result = ( ( Galbemex.Core.v2.Text.IStringLookup ) node ).GetString( name );
          if( result != null ) return result;
        }
      }

      // Null here means that no layer holds the name.
      return result;
    }

    public override bool SetString( string name, string value )
    {
      // Created if missing, so the first write to a path gives the writer a node. A false return,
      // where the value is unchanged, raises no change signal.
      IConfigurationNode node = MyProvider.Writer.GetConfiguration( m_name, true );
      if( node.SetString( name, value ) )
      {
        SignalChanged();
        return true;
      }

      return false;
    }

    public override string[] Names
    {
      get
      {
        ConfigurationProviderCombined p = MyProvider;
        IConfigurationNode node = p.Writer.GetConfiguration( m_name, false );

        List<string> nameList = new List<string>();

        if( node != null )
        {
          string[] sublist = node.Names;
          if( sublist != null ) nameList.AddRange( sublist );
        }

        foreach( IConfigurationProvider back in p.BackendProviders )
        {
          node = back.GetConfiguration( m_name, false );
          if( node != null )
          {
            string[] sublist = node.Names;
            if( sublist != null ) nameList.AddRange( sublist );
          }
        }

        // Keeps the first occurrence of each name, so the writer's names come before backend
        // names, in layer order.
        RemoveDuplicates( nameList );

        return nameList.ToArray();
      }
    }

    private void RemoveDuplicates( List<string> names )
    {
      for( int i = 0; i < names.Count; i++ )
      {
        string name = names[ i ];

        int j = i + 1;
        // RemoveAt shifts the next item down to j, so j advances only when nothing was removed.
        // Example: [x, y, x, x] becomes [x, y] during the pass for i = 0.
        while( j < names.Count )
        {
          if( NameComparer.Compare( name, names[ j ] ) == 0 )
            names.RemoveAt( j );
          else
            j++;
        }
      }
    }
  }
}
