/*
 * Stores a node's settings in a dictionary keyed with NameComparer, so two names are treated as
 * one setting when that comparer calls them equal. Every real change, whether a set or a delete,
 * calls SignalChanged. Writes that change nothing return false and raise no signal.
 */
namespace Galbemex.Core.v2.Configuration
{
  using System;
  using System.Collections.Generic;

  public class ConfigurationNodeInMemory : ConfigurationNode
  {
    Dictionary<string, string> m_dict = new Dictionary<string, string>( NameComparer );

    /// <summary>
    /// Constructor.
    /// </summary>
    public ConfigurationNodeInMemory( ConfigurationProvider provider )
      : base( provider )
    {
    }

    public override string GetString( string name )
    {
      string setting;
      if( m_dict.TryGetValue( name, out setting ) )
        return setting;

      return null;
    }

    public override bool SetString( string name, string value )
    {
      // A null value means removal, so null is never stored in the dictionary.
      if( value == null ) return Delete( name );

      string oldOne;
      if( m_dict.TryGetValue( name, out oldOne ) )
      {
        // The stored value is already the same: nothing is written and no change is signalled.
        if( value == oldOne ) return false;
      }

      m_dict[ name ] = value;
      this.SignalChanged();
      return true;
    }

    public override string[] Names
    {
      get
      {
        string[] names = new string[ m_dict.Count ];
        m_dict.Keys.CopyTo( names, 0 );
        return names;
      }
    }

    public override int Count
    {
      get { return m_dict.Count; }
    }

    public override bool Delete( string name )
    {
      if( m_dict.ContainsKey( name ) )
      {
        // Signalled only when a key was actually present.
        m_dict.Remove( name );
        this.SignalChanged();
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
