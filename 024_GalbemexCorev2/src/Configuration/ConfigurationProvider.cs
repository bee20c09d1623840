namespace Galbemex.Core.v2.Configuration
{
  using System;
  using System.Collections.Generic;
  using Galbemex.Core.v2.Collections;

  /// <summary>
  /// Base for providers that store nodes under local paths; RootName maps between full and local
  /// paths.
  /// </summary>
  public abstract class ConfigurationProvider : IConfigurationProvider
  {
    string m_name;
    string m_rootName = null;

    HierarchyPath m_naming;

    ConfigurationSource m_source = null;

    public ConfigurationProvider( string name, HierarchyPath naming )
    {
      m_name = name;
      m_naming = naming;
    }

    public string Name
    {
      get { return m_name; }
    }

    public ConfigurationSource Source
    {
      get { return m_source; }
      internal set { m_source = value; }
    }

    public HierarchyPath Naming
    {
      get { return m_naming; }
    }


    /**************************************************/
    /**** Register for new node added in repository****/
    /**************************************************/

    /// <summary>
    /// Register listener regarding new nodes beeing added
    /// </summary>
    public void AddListener( ConfigurationNodeAddedDelegate del )
    {
      ConfigurationNodeAddedEvent += del;
    }

    /// <summary>
    /// Remove listener
    /// </summary>
    public void RemoveListener( ConfigurationNodeAddedDelegate del )
    {
      ConfigurationNodeAddedEvent -= del;
    }

    public virtual int ListenerCount()
    {
      if( ConfigurationNodeAddedEvent == null ) return 0;

      Delegate[] todo = ConfigurationNodeAddedEvent.GetInvocationList();
      if( todo == null ) return 0;

      return todo.Length;
    }

    private event ConfigurationNodeAddedDelegate ConfigurationNodeAddedEvent;

    /// <summary>
    /// Signal new node added
    /// </summary>
    protected void SignalNewNode( IConfigurationNode node )
    {
      if( ConfigurationNodeAddedEvent != null ) ConfigurationNodeAddedEvent( this, node );
    }


    /*************************************************/

    /// <summary>
    /// Return parent node
    /// </summary>
    public virtual IConfigurationNode GetParent( IConfigurationNode node )
    {
      string path = GetFullPath( node );
      // The root has no parent, so null is returned.
      if( Naming.IsRoot( path ) ) return null;

      string parentPath = Naming.GetParentName( path );
      return GetConfiguration( parentPath, false );
    }

    /// <summary>
    /// Return child nodes.
    /// </summary>
    public virtual IConfigurationNode[] GetChildren( IConfigurationNode node )
    {
      string[] names = GetChildNames( node );
      List<IConfigurationNode> children = new List<IConfigurationNode>();

      foreach( string name in names )
      {
        children.Add( GetChild( node, name ) );
      }

      return children.ToArray();
    }

    /// <summary>
    /// Child names of node
    /// </summary>
    public abstract string[] GetChildNames( IConfigurationNode node );

    /// <summary>
    /// Return local name of node
    /// </summary>
    public string GetName( IConfigurationNode node )
    {
      string path = GetFullPath( node );
      // ThrowException may not return; Naming then gets a null path.
      if( path == null ) ApplicationMonitor.ThrowException( new ApplicationException( "Asking for name of not registered setting" ) );

      return Naming.GetLocalName( path );
    }

    /// <summary>
    /// Remove node and any children from provider!
    /// </summary>
    /// <param name="fullPath">Full path of node to be removed.</param>
    /// <returns>True if anything was removed</returns>
    public bool RemoveNode( string fullPath )
    {
      IConfigurationNode node = GetConfiguration( fullPath, false );
      return RemoveNode( node );
    }

    /// <summary>
    /// Remove node and any children from provider!
    /// </summary>
    /// <param name="node">Node to remove</param>
    /// <returns>True if anything was removed</returns>
    public bool RemoveNode( IConfigurationNode node )
    {
      if( node == null ) return false;

      bool result = false;

      foreach( IConfigurationNode child in node.Children )
      {
        if( RemoveNode( child ) ) result = true;
      }

      if( node.Clear() ) result = true;

      return result;
    }

    /// <summary>
    /// RootName is used to identify root-node if setting collections are stored in single provider.
    /// Please note that this is NOT the same as an actual root node, and that RootName do not necessarily match
    /// the names of the rootnodes of a provider collection, since a provider might not reflect the structure/naming of
    /// neighbor providers inside a provider collection.
    /// </summary>
    public string RootName
    {
      get { return m_rootName; }

      set
      {
        if( string.IsNullOrEmpty( value ) ) m_rootName = null;
        else
        {
          m_rootName = value;
        }
      }
    }

    /// <summary>
    /// Update path into path, which is relative to this provider.
    /// Throws exception if path isnt compatible with rootname.
    /// </summary>
    protected string GetLocalPath( string path )
    {
      // With RootName "App", "App" maps to "" and "App.X.Y" to "X.Y"; "AppX" or "Other" throws.
      // Without a RootName the path is returned unchanged.
      if( RootName != null )
      {
        bool ok = true;

        if( path.IndexOf( RootName ) != 0 ) ok = false;
        else if( path.Length == RootName.Length ) path = "";
        else if( path[ RootName.Length ] != '.' ) ok = false;
        else path = path.Substring( RootName.Length + 1 );

        if( !ok ) throw new ApplicationException( string.Format( "Asking for path, '{0}', when collection root is '{1}'"
                                                                 , path
                                                                 , RootName ) );
      }

      return path;
    }

    /// <summary>
    /// Updating path of a node into a full path, taking into account RootPath-setting as well.
    /// </summary>
    public virtual string GetFullPath( IConfigurationNode node )
    {
      string local = GetFullLocalPath( node );
      return GetFullPath( local );
    }

    /// <summary>
    /// Return full path, including collection root-path (if any)
    /// </summary>
    protected string GetFullPath( string localPath )
    {
      string full = Naming.MergeNameParts( RootName, localPath );
      return full;
    }

    protected abstract string GetFullLocalPath( IConfigurationNode node );

    public IConfigurationNode GetConfiguration( string path,
                                                bool create )
    {
      string local = GetLocalPath( path );
      IConfigurationNode result = GetLocalNode( local, create );

      return result;
    }

    public IConfigurationNode GetConfiguration( string path )
    {
      return GetConfiguration( path, true );
    }

    /// <summary>
    /// Always creates the child if it is missing.
    /// </summary>
    public virtual IConfigurationNode GetChild( IConfigurationNode node,
                                                string relativeName )
    {
      string nodePath = GetFullLocalPath( node );
      string path = Naming.MergeNameParts( nodePath, relativeName );
      IConfigurationNode child = GetLocalNode( path, true );

      return child;
    }

    protected abstract IConfigurationNode GetLocalNode(
      string path,
      bool create );

    /// <summary>
    /// Brings oldNode in line with newNode: children missing from new are cleared, shared and new
    /// children are updated recursively, then settings. Returns true on any change.
    /// </summary>
    public virtual bool Update( IConfigurationNode oldNode, IConfigurationNode newNode )
    {
      bool result = false;

      string[] oldChildren = oldNode.ChildNames;
      string[] newChildren = newNode.ChildNames;

      foreach( string childName in oldChildren )
      {
        bool oldWasRemoved = true;

        foreach( string childName2 in newChildren )
        {
          if( Naming.IsSameName( childName, childName2 ) )
          {
            oldWasRemoved = false;
            break;
          }
        }

        if( oldWasRemoved ) RemoveNode( oldNode.GetChild( childName ) );
      }

      foreach( string childName in newChildren )
      {
        // GetChild creates a missing child, so children found only in newNode are added here.
        IConfigurationNode oldChild = oldNode.GetChild( childName );
        if( oldChild.UpdateTo( newNode.GetChild( childName ) ) ) result = true;
      }

      //Update settings
      IConfigurationSettings old = oldNode;
      IConfigurationSettings update = newNode;
      if( old.UpdateTo( update ) ) result = true;

      return result;
    }

    private void AddChildren( List<IConfigurationNode> entries,
                              IConfigurationNode parent )
    {
      entries.Add( parent );

      foreach( IConfigurationNode child in parent.Children )
      {
        AddChildren( entries, child );
      }
    }

    /// <summary>
    /// Pre-order list starting at the local root; empty when no root exists, since nothing is
    /// created here.
    /// </summary>
    public virtual IConfigurationNode[] AllEntries
    {
      get
      {
        List<IConfigurationNode> entries = new List<IConfigurationNode>();

        IConfigurationNode root = GetLocalNode( "", false );
        if( root != null )
          AddChildren( entries, root );

        return entries.ToArray();
      }
    }

    public IConfigurationNode Configuration
    {
      get { return GetLocalNode( "", true ); }
    }
  }
}
