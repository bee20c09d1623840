/*
 * Stores leaf values in nodes addressed by paths, using one main node provider plus an ordered
 * list of further providers mounted at their own root paths. Reads go through NodeIterator. It
 * visits the node at a path, then the matching node in each mounted provider whose root is an
 * ancestor, and, when scoping is on, repeats for each parent path. Changes are announced by
 * queuing a TreeEvent for every monitor that finds the path interesting. The queue is flushed
 * after providers are inserted, or when the outermost StartJob/DoneJob pair ends.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    using System.Threading;
    using System.Collections.Generic;
    using System.IO;
    using Galbemex.Core.v2.Text;
   
  public class Tree<Leaf>: ITreeInternal<Leaf>, ITree<Leaf>
    {
        private INodeManager<Leaf> m_provider;
        public Tree()
        {
            m_provider = new NodeManagerInMem<Leaf>(this);
        }
        bool m_isScoped = false;
        object m_lock = new object();
        bool m_isActive = false;
        /// <summary>
        /// Mounted providers in visit order. InsertFirst puts a provider ahead of those already
        /// here, so it is consulted first during lookups and can shadow later ones.
        /// </summary>
        LinkedList<INodeManager<Leaf>> m_backend = new LinkedList<INodeManager<Leaf>>();
        IPathManager m_pathManager = new PathManagerDefault();
        /// <summary>
        /// Pending monitor/event pairs, filled by RegisterEvents and emptied by SendEvents.
        /// </summary>
        List<KeyValuePair<IMonitor<Leaf>, TreeEvent<Leaf>>> m_events = new List<KeyValuePair<IMonitor<Leaf>, TreeEvent<Leaf>>>();
        int m_jobCount;
        public int StartJob()
        {
          System.Diagnostics.Debug.Assert(m_jobCount>=0);
          // The lock is taken here and held until the matching DoneJob. Monitor is re-entrant, so
          // nested jobs on one thread each add a level, and both calls must run on the same
          // thread.
          System.Threading.Monitor.Enter(this.Lock);
          return ++m_jobCount;
        }
        public int DoneJob()
        {
          System.Diagnostics.Debug.Assert(m_jobCount>0);
          int num= --m_jobCount;
          System.Threading.Monitor.Exit(this.Lock);
          // Queued events go out only once the outermost job ends, after its lock level is
          // released.
          if(num==0) SendEvents();
          return num;
        }

        List<IMonitor<Leaf>> m_monitors;
        public void AddMonitor(IMonitor<Leaf> mon)
        {
          lock(this.Lock)
          {
            // The list is created with the first monitor; until then RegisterEvents reports
            // nothing.
            if(m_monitors==null) m_monitors= new List<IMonitor<Leaf>>();
            mon.Attach(this);
            m_monitors.Add(mon);
          }
        }
        public void AddMonitor(string path, bool recursive, TreeEvent<Leaf>.Receiver rec)
        {
          IMonitor<Leaf> mon= new BasicMonitor<Leaf>(path, recursive, rec);
          AddMonitor(mon);
        }
        public bool RegisterEvents(INodeManager<Leaf> tp)
        {
          // A provider registers its whole root as a subtree change; a single node registers only
          // its own path.
          return RegisterEvents(tp.RootPath, true);
        }
        public bool RegisterEvents(INode<Leaf> node)
        {
          return RegisterEvents(node.Path, false);
        }
        public bool RegisterEvents(string path, bool subPath)
        {
          lock(m_events)
          {
            if(m_monitors==null) return false;
            TreeEvent<Leaf> te= null;
            foreach(IMonitor<Leaf> mon in m_monitors)
            {
              if (mon.IsInteresting(path, subPath))
              {
                // All interested monitors share one event object, created only when the first one
                // matches. The return value says whether anything was queued.
                if (te == null) te = new TreeEvent<Leaf>(this, path);
                m_events.Add(new KeyValuePair<IMonitor<Leaf>, TreeEvent<Leaf>>(mon, te));
              }
            }
            return te!=null;
          }
        }
        private void SendEvents()
        {
          if (m_events.Count == 0) return;
          lock (m_events)
          {
            foreach (KeyValuePair<IMonitor<Leaf>, TreeEvent<Leaf>> x in m_events)
            {
              x.Key.Notify(x.Value);
            }
            m_events.Clear();
          }
        }
        public void InsertFirst(INodeManager<Leaf> prov)
        {
          try
          {
            lock (this.Lock)
            {
              m_backend.AddFirst(prov);
              this.RegisterEvents(prov);
            }
          }
          finally
          {
            // The send sits in finally, outside the lock block, so queued events are still sent if
            // registration throws.
            SendEvents();            
          }
        }
        public void InsertLast(INodeManager<Leaf> prov)
        {
          try
          {
            lock (this.Lock)
            {
              m_backend.AddLast(prov);
              this.RegisterEvents(prov);
            }
          }
          finally
          {
            SendEvents();
          }
        }
        public void Throw(string format, params object[] args)
        {
          string s= format;
          // The format is applied only when arguments are given, so a message with braces and no
          // arguments passes unchanged.
          if(args!=null && args.Length!=0) s= string.Format(format, args);
          string pref= "Galbemex.Core.Collections.Trees -";
          string ex= pref + s;
          ApplicationMonitor.ThrowException(ex);
        }
        public void AssertRooted(string path)
        {
          if(!PathManager.IsRooted(path)) Throw("path {0} is not rooted", path);
        }
        void ValidateInactive()
        {
          if(this.IsActive) Throw("Illegal action on active tree");
        }
        void Activate()
        {
          lock(this.Lock)
          {
            if (!m_isActive)
            {
              m_isActive = true;
            }
          }
        }



        public  bool IsActive
        {
            get { return m_isActive;}
        }

        public object Lock
        {
            get { return m_lock; }
        }
        public bool IsScoped
        {
            get { return m_isScoped; }
            set
            {
                lock (this.Lock) m_isScoped = value;
            }
        }


      public INodeManager<Leaf> Provider
        {
            set
            {
                lock (this.Lock)
                {
                    this.ValidateInactive();
                    m_provider = value;
                }
            }
            get
            {
                return m_provider;
            }
        }

        public IPathManager PathManager
        {
            set
            {
              lock (this.Lock)
              {
                this.ValidateInactive();
                m_pathManager = value;
              } 
            }
            get { return m_pathManager; }
        }
        public virtual INode<Leaf> GetNode(string path)
        {
          // A null path is treated as "", which the default path manager counts as rooted.
          if(path==null) path = "";
          INode<Leaf> node= Provider.GetOrCreate(path);
          return node;
        }
        public string GetFullPath(string rootPath, string relPath)
        {
            string joinedPath= this.PathManager.Join(rootPath, relPath);
            return joinedPath;
        }
        public Leaf SetValue(string fullPath, Leaf val, bool overwriteIfExists)
        {
          string path;
          // With the default manager "/a/b" becomes node path "/a" and name "b"; a bare name gives
          // a null node path.
          string name= this.PathManager.SplitAsNamePath(fullPath, out path);
          return SetValue(path, name,val, overwriteIfExists    );
        }
        public Leaf SetValue(string nodePath, string name, Leaf val, bool overwriteIfExists )
        {
          AssertRooted( nodePath );
            INode<Leaf> node= Provider.GetOrCreate(nodePath);
            return node.Set( name ,val, overwriteIfExists);
        }
        public Leaf GetValue(string fullPath, Leaf defaultVal)
        {
          AssertRooted(fullPath);
          string path;
          string name= this.PathManager.SplitAsNamePath(fullPath, out path);
          return GetValue( path, name,defaultVal );
        }
        public Leaf GetValue(string path, string name, Leaf defaultVal)
        {
          AssertRooted(path);
          INode<Leaf> node= Provider.GetOrCreate(path);
          return node.Get(name,defaultVal);
        }
    private delegate bool NodeIteratorDelegate(INode<Leaf> node);

    public bool TryGet(INode<Leaf> start, string name, out Leaf leaf)
    {
      Leaf found = default(Leaf);
      // The callback keeps the first value found and returns false to stop the walk. NodeIterator
      // then returns false, so done is false and TryGet reports success.
      NodeIteratorDelegate del = delegate(INode<Leaf> node)
      {
        Leaf ll;
        if (node.TryGetLocal(name, out ll))
        {
          found = ll;
          return false;
        }
        return true;
      };
      bool done= NodeIterator(del, start, IsScoped);
      leaf = found;
      return !done;
    }

    public IEnumerable<string> GetNames(INode<Leaf> node)
    {
      foreach (NamedEntry<Leaf> entry in this.GetEntries(node)) yield return entry.Name;
    }

    public IEnumerable<string> GetNames(string path)
    {
      INode<Leaf> node= Provider.GetOrCreate(path);
      return GetNames(node);
    }

    public IEnumerable<string> GetChildren(string path)
    {
      INode<Leaf> node= Provider.GetOrCreate(path);
      return GetChildren(node);
    }
    
    /// <summary>
    /// Returns false as soon as del does, and true when every visited node was accepted. With
    /// scoping, a walk from "/a/b" visits "/a/b", then "/a", then "", each followed by the matching
    /// nodes of mounted providers, and stops there because GetParent of "" is null.
    /// </summary>
    bool NodeIterator(NodeIteratorDelegate del, INode<Leaf> start, bool useScope)
    {
      lock(this.Lock)
      {
        INode<Leaf> node= start;
        string path= start.Path;
        if(!del(node)) return false;
        bool doContinue = true;
        while (doContinue)
        {
          foreach(INodeManager<Leaf> comp in m_backend)
          {
            if(PathManager.IsAncestor(comp.RootPath, path))
            {
              // A provider rooted at "/m" receives "/m/x" as "x", since its nodes are addressed
              // relative to its root.
              string relPath= PathManager.GetRelative(comp.RootPath, path);
              if (comp.TryGetNode(relPath, out node))
              {
                if(!del(node)) return false;
              }
            }
          }

          // The parent node is fetched from the main provider; the next round of the loop then
          // checks mounted providers for that parent path.
          if (useScope && (path = PathManager.GetParent(path)) != null)
          {
            node = this.GetNode(path);
            if (!del(node)) return false;
          }
          else
            doContinue = false;
        }
        return true;
      }
    }

    public bool TryGetValue(string fullPath, out Leaf val)
    {
      string path;
      string name= this.PathManager.SplitAsNamePath(fullPath, out path);
      return TryGetValue( path, name,out val );
    }
    public bool TryGetValue(string path, string name, out Leaf val)
    {
      AssertRooted(path);
      INode<Leaf> node= Provider.GetOrCreate(path);
      return node.TryGet(name, out val);
    }


    public IEnumerable<NamedEntry<Leaf>> GetEntriesWithDuplicates(INode<Leaf> leaf)
    {
      INode<Leaf> start= leaf;
      StringSet ss= new StringSet(this.PathManager);
      List<NamedEntry<Leaf>> list = new List<NamedEntry<Leaf>>();
      NodeIteratorDelegate del = delegate(INode<Leaf> node)
      {
        foreach(NamedEntry<Leaf> rec in node.LocalEntries)
        {
          list.Add(rec);
        }
        return true;
      };
      NodeIterator(del, start, IsScoped);
      return list;
    }

    public IEnumerable<NamedEntry<Leaf>> GetEntries(INode<Leaf> leaf)
    {
      // Entries from every visited node are gathered in visit order, so the start node's entries
      // come before those of mounted providers and parents. The list is then passed with the path
      // manager to RemoveDuplicates.
      return NamedEntry<Leaf>.RemoveDuplicates(this.PathManager, GetEntriesWithDuplicates(leaf));
    }

    public IEnumerable<string> GetChildren(INode<Leaf> root)
    {
      INode<Leaf> start= root;
      StringSet ss = new StringSet(PathManager);
      NodeIteratorDelegate del = delegate(INode<Leaf> node)
      {
        foreach (string child in node.LocalChildren)
          ss.Add(PathManager.Join(new string[] {node.TreeProvider.RootPath, child}));
        return true;
      };
      this.NodeIterator(del, start, false);
      return ss;
    }

    public IEnumerable<NamedEntry<Leaf>> GetEntries(string path)
    {
      INode<Leaf> node= GetNode(path);
      // Returns the node's own Entries directly, without the provider and scope walk used by
      // GetEntries(INode).
      return node.Entries;
    }
  }
}
