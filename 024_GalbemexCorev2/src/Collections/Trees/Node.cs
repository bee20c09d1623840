/*
 * Node is a named place in a tree that holds leaf values. Reads and writes go through Redirect,
 * which splits a name that carries a path part and hands the leaf name to the node at that path.
 * Leaf storage is left to subclasses; NodeInMem keeps leaves in a dictionary that uses the tree's
 * path manager as comparer. Writes are bracketed by StartJob and DoneJob on the tree, with
 * RegisterEvents called inside the bracket when something changed. Path joins the manager's root
 * path with the node's local path.
 */
using System;
using System.Collections.Generic;


namespace Galbemex.Core.v2.Collections.Trees
{
    public abstract class Node<Leaf> : INode<Leaf>, Text.IStringLookup
    {
        string m_path;
        INodeManager<Leaf> m_treeProvider;
        public Node(INodeManager<Leaf> treeProvider, string path) 
        {
            // The tree checks the path through AssertRooted before anything is stored.
            treeProvider.TreeInternal.AssertRooted(path);
            m_path = path;
            m_treeProvider = treeProvider;
        }
        public int StartJob()
        {
            return TreeInternal.StartJob();
        }
        public int DoneJob()
        {
            return TreeInternal.DoneJob();
        }

        public virtual void ClearLocalImpl()
        {
            throw new NotImplementedException("Either implement or do not use");
        }
         
        // user callable
        public void ClearLocal()
        {
            // StartJob runs before the change and DoneJob runs in finally, so the job count stays
            // balanced even when ClearLocalImpl throws, as the base version does unconditionally.
            StartJob();
            try
            {
                ClearLocalImpl();
                TreeInternal.RegisterEvents(this);
            }
            finally
            {
                DoneJob();
            }
        }

        public abstract Leaf SetImpl(string name, Leaf leaf, bool overwriteIfExists);

        public Leaf Set(string name, Leaf leaf, bool overwriteIfExists)
        {
            // Redirect rewrites name to its leaf part, so SetImpl on the returned node never
            // receives a path.
            Node<Leaf> node = Redirect(ref name);
            return node.SetImpl(name, leaf, overwriteIfExists);
        }

        public IEnumerable<NamedEntry<Leaf>> Entries { get { return TreeInternal.GetEntries(this); } }

        public Node<Leaf> Redirect(ref string name)
        {
            string restOfPath;
            name = this.Tree.PathManager.SplitAsNamePath(name, out restOfPath);
            // A null rest means the name has no path part and belongs to this node.
            if (restOfPath == null)
                return this;

            // The rest is resolved relative to this node's full Path and then fetched from the
            // tree. The cast requires the tree's nodes to derive from Node.
            restOfPath = this.Tree.PathManager.Join(this.Path, restOfPath);
            return (Node<Leaf>)this.Tree.GetNode(restOfPath);
        }

        public bool TryGet(string name, out Leaf value)
        {
            Node<Leaf> node = Redirect(ref name);           
            return TreeInternal.TryGet(node, name, out value);
        }
        public string GetString(string name)
        {
            Leaf val;
            // A found value is rendered with ToString; a missing name gives null.
            if (TryGet(name, out val))
                return val.ToString();
            return null;
        }

        #region INode<Leaf> Members
        public INode<Leaf> MergeWith(IEnumerable<NamedEntry<Leaf>> src, bool replaceExisting)
        {
            foreach (NamedEntry<Leaf> entry in src)
            {
                // Each entry goes through Set, so names with path parts land in other nodes, and
                // each write runs its own job bracket.
                this.Set(entry.Name, entry.Value, replaceExisting);
            }
            return this;
        }
        public INode<Leaf> SetTo(IEnumerable<NamedEntry<Leaf>> src)
        {
            // Only this node's leaves are cleared before every entry is written with overwrite on;
            // names with path parts are still written to other nodes without clearing those nodes.
            ClearLocal();
            foreach (NamedEntry<Leaf> entry in src)
            {
                this.Set(entry.Name, entry.Value, true);
            }
            return this;
        }
        public ITree<Leaf> Tree { get { return this.TreeInternal; } }

        public ITreeInternal<Leaf> TreeInternal { get { return this.TreeProvider.TreeInternal; } }
        public Leaf this[string name]
        {
            get { return Get(name); }
            // Assigning through the indexer always overwrites.
            set { Set(name, value, true); }
        }
        public virtual string[] Names
        {
            get
            {
                List<string> lst = new List<string>();
                foreach (NamedEntry<Leaf> e in Entries) lst.Add(e.Name);
                return lst.ToArray();
            }
        }
        public Leaf Get(string name, Leaf defaultVal)
        {
            Leaf val;
            if (TryGet(name, out val)) return val;
            return defaultVal;
        }
        public Leaf Get(string name)
        {
            Leaf val;
            // A missing name yields default(Leaf).
            TryGet(name, out val);
            return val;
        }

        public static INode<Leaf> Combine(INode<Leaf> node, bool overWriteIfExists, params INode<Leaf>[] nodes)
        {
            if (node == null)  ApplicationMonitor.ThrowException(new ArgumentNullException("node"));

            foreach (INode<Leaf> n in nodes)
            {
                // Only each source's own leaves are merged, in list order. With overWriteIfExists
                // true, later nodes win; otherwise each target's SetImpl decides what happens to
                // existing names.
                node.MergeWith(n.LocalEntries, overWriteIfExists);
            }
            return node;
        }
        public Leaf GetLocal(string name, Leaf defaultVal)
        {
            Leaf val;
            if (TryGetLocal(name, out val)) return val;
            return defaultVal;
        }
        #endregion

        #region INode<Leaf> Members


        public string BasePath
        {
            get { return TreeProvider.RootPath; }
        }

        public string LocalPath
        {
            get { return m_path; }
        }

        public INodeManager<Leaf> TreeProvider
        {
            get { return m_treeProvider; }
        }

        public abstract IEnumerable<NamedEntry<Leaf>> LocalEntries { get; }

        public virtual IEnumerable<string> LocalNames
        {
            get
            {
                foreach (NamedEntry<Leaf> entry in LocalEntries)
                {
                    yield return entry.Name;
                }
            }
        }

        public virtual IEnumerable<string> LocalChildren
        {
            get { return TreeProvider.GetChildrenLocal(LocalPath); }
        }

        public string Path
        {
            get 
            {
                // Without a root path, the local path already is the full path.
                if (string.IsNullOrEmpty(BasePath)) return LocalPath;
                // it would be faster with some sort of check, IsLocalChild(BasePath, LocalPath) which returns
                // LocalPath without doing a find
                return TreeProvider.TreeInternal.PathManager.Join(BasePath, LocalPath);                
            }
        }

        public INode<Leaf> Parent
        {
            get { 
                string parent = ParentPath;
                return this.Tree.GetNode(parent); 
            }
        }

        public string ParentPath
        {
            get
            {
                // The parent is computed from the full path, not the local one.
                string parent = this.Tree.PathManager.GetParent(Path);
                return parent;
            }
        }
        #endregion

        public abstract bool TryGetLocal(string name, out Leaf val);
    }
    public class NodeInMem<Leaf> : Node<Leaf>
    {
        Dictionary<string, Leaf> m_leafs;
        public NodeInMem(INodeManager<Leaf> treeProvider, string path)
            : base(treeProvider, path)
        {
            // Leaf-name equality follows the tree's path manager, which serves as the dictionary
            // comparer, rather than ordinal string comparison.
            m_leafs = new Dictionary<string, Leaf>(this.Tree.PathManager);
        }

        public override IEnumerable<string> LocalNames
        {
            // Returns the dictionary's live key collection rather than a copy.
            get { return m_leafs.Keys; }
        }

        public override Leaf SetImpl(string name, Leaf leaf, bool overwriteIfExists)
        {
            
            StartJob();
            try
            {
                Leaf oldVal;
                bool fireEvent = true;
                // A new name is stored and fires an event. An existing name with overwrite on is
                // replaced and fires. Otherwise an IJoinable old value absorbs the new one, and
                // its Join result decides the event; any other old value is kept without an event.
                if (m_leafs.TryGetValue(name, out oldVal))
                {
                    if (overwriteIfExists) m_leafs[name] = leaf;
                    else
                    {
                        IJoinable<Leaf> joinable = oldVal as IJoinable<Leaf>;
                        if (joinable != null)
                        {
                            fireEvent = joinable.Join(leaf);
                        }
                        else fireEvent = false;
                    }
                }
                else
                {
                    m_leafs[name] = leaf;
                }
                if (fireEvent)
                {
                    TreeInternal.RegisterEvents(this);
                    return leaf;
                }
                // Reached only when no event fired. For example, without overwrite and with a
                // non-joinable old value 5, setting 7 leaves 5 stored and returns 5.
                return oldVal;
            }
            finally
            {
                DoneJob();
            }
        }

        public override void ClearLocalImpl()
        {
            m_leafs.Clear();
        }

        public void OverWriteWith(INode<Leaf> src)
        {
            if (src == null) return;
            foreach (string name in src.Names)
            {
                // Writing goes through the indexer, so every copied name overwrites and is
                // redirected by its path part like any Set.
                this[name] = src[name];
            }
        }

        public Leaf InternalGetLeaf(string name)
        {
            Leaf val;
            // A missing name yields default(Leaf).
            if (m_leafs.TryGetValue(name, out val)) return val;
            return default(Leaf);
        }

        #region INode<Leaf> Members

        public override IEnumerable<NamedEntry<Leaf>> LocalEntries
        {
            get
            {

                // Entries are produced lazily while the caller iterates.
                foreach (KeyValuePair<string, Leaf> kvp in m_leafs)
                {
                    yield return new NamedEntry<Leaf>(kvp.Key, kvp.Value);
                }
            }
        }
        #endregion
        public override bool TryGetLocal(string name, out Leaf val)
        {
            bool ret = m_leafs.TryGetValue(name, out val);
            return ret;
        }
    }
}
