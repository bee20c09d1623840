/*
 * Maps node paths to node objects for one tree. NodeManagerBase wraps lookup and child listing in
 * a per-manager lock and offers GetOrCreate, TryGetNode and MergeWith on top. NodeManagerInMem
 * keeps nodes in a dictionary keyed through the tree's path manager and creates NodeInMem nodes on
 * demand. RootPath is the base that nodes join to their local paths.
 */
using System;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Collections.Trees
{
    public abstract class NodeManagerBase<Leaf> : INodeManager<Leaf>
    {
        ITreeInternal<Leaf> m_tree;
        string m_rootPath;
        private object m_lock = new Object();
        public NodeManagerBase(ITreeInternal<Leaf> tree, string rootPath)
        {
            m_tree = tree;
            m_rootPath = rootPath;
        }
        public object Lock
        {
            get { return m_lock; }
        }

        public bool GetNodeLocal(string path, bool createIfNotExist, out INode<Leaf> node)
        {
            lock (Lock)
            {
                // Serialises lookup and creation, so two callers cannot create two nodes for one
                // path.
                return GetNodeLocalImpl(path, createIfNotExist, out node);
            }
        }
        public abstract bool GetNodeLocalImpl(string path, bool createIfNotExist, out INode<Leaf> node);

        public IEnumerable<string> GetChildrenLocal(string relPath)
        {
            lock (Lock)
            {
                return GetChildrenLocalImpl(relPath);
            }
        }
        public abstract IEnumerable<string> GetChildrenLocalImpl(string relPath);

        #region INodeManager<Leaf> Members

        public INode<Leaf> GetOrCreate(string path)
        {
            INode<Leaf> node;
            // The found flag is ignored: the node returned is either the existing one or a newly
            // created one.
            GetNodeLocal(path, true, out node);
            return node;
        }

        public bool TryGetNode(string path, out INode<Leaf> node)
        {
            // Without creation, an unknown path leaves node at its TryGetValue default and returns
            // false.
            return GetNodeLocal(path, false, out node);
        }


        public string RootPath
        {
            get { return m_rootPath; }
        }


        public ITree<Leaf> Tree
        {
            get { return m_tree; }
        }
        #endregion

        #region INodeManager<Leaf> Members


        public ITreeInternal<Leaf> TreeInternal
        {
            get { return m_tree; }
        }

        public INode<Leaf> MergeWith(string path, IEnumerable<NamedEntry<Leaf>> src, bool replaceExisting)
        {
            // The target node is created if it is missing, and the merge then goes through that
            // node's Set.
            INode<Leaf> node = GetOrCreate(path);
            node.MergeWith(src, replaceExisting);
            return node;
        }
        #endregion
    }

    public class NodeManagerInMem<Leaf> : NodeManagerBase<Leaf>
    {
        Dictionary<string, INode<Leaf>> m_nodes;
        public NodeManagerInMem(ITreeInternal<Leaf> tree) : this(tree, null) { }
        public NodeManagerInMem(ITreeInternal<Leaf> tree, string rootPath) : base(tree, rootPath) { 
            // Node paths are compared through the tree's path manager, the same comparer that
            // nodes use for leaf names.
            m_nodes = new Dictionary<string, INode<Leaf>>(this.Tree.PathManager);
        }

        public virtual INode<Leaf> CreateNode(string path)
        {
            return new NodeInMem<Leaf>(this, path);
        }
        public override bool GetNodeLocalImpl(string path, bool createIfNotExist, out INode<Leaf> node)
        {
            bool ret = m_nodes.TryGetValue(path, out node);
            // Returns whether the node existed beforehand. With createIfNotExist, the node is
            // created and stored but false is still returned, so callers must check the out value,
            // not the result, to know whether they got a node.
            if (!ret & createIfNotExist)
            {
                node = CreateNode(path);
                m_nodes[path] = node;
            }
            return ret;
        }

        public override IEnumerable<string> GetChildrenLocalImpl(string root)
        {
            // Choosing the children is left to the path manager, which is given all stored node
            // paths.
            return this.Tree.PathManager.GetChildren(root, m_nodes.Keys);
        }
    }

    public class PathCollection
    {
        public PathCollection() { }

    }

}
