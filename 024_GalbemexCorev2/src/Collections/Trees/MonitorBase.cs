/*
 * Gives tree monitors a watched path and a recursion flag, and decides, through the attached
 * tree's path manager, whether a change event concerns that path. BasicMonitor forwards every
 * notification to a single delegate. Attach must come before IsInteresting, because IsInteresting
 * reads Tree.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    public class BasicMonitor<Leaf> : MonitorBase<Leaf>
    {
        TreeEvent<Leaf>.Receiver m_receiver;
        public BasicMonitor(string path, bool recursive, TreeEvent<Leaf>.Receiver rec) : base(path, recursive)
        {
            m_receiver = rec;
        }
        public override void Notify(TreeEvent<Leaf> tevent)
        {        
            m_receiver(tevent);
        }
      
    }
    public abstract class MonitorBase<Leaf> : IMonitor<Leaf>
    {        
        string m_path;
        bool m_recursive;

        public abstract void Notify(TreeEvent<Leaf> tevent);
        public bool Recursive { get { return m_recursive; } }
        public string Path { get { return m_path; } }
        Galbemex.Core.v2.Collections.Trees.ITree<Leaf> m_tree = null;

        public MonitorBase(string path, bool recursive)
        {
            m_path = path;
            m_recursive = recursive;
        }

        /// <summary>
        /// There are three cases. A changed sub-tree matters when its path is an ancestor of the
        /// watched path. Otherwise a recursive monitor accepts paths below the watched path, and a
        /// non-recursive one accepts only the watched path itself, as compared by the path manager.
        /// </summary>
        public virtual bool IsInteresting(string path, bool aSubPath)
        {
            if (aSubPath)
            {
                if (this.Tree.PathManager.IsAncestor(path, m_path)) // it must be an ancestor of me for it to matter
                    return true;
                else return false;
            }
            else if (m_recursive)
                return this.Tree.PathManager.IsAncestor(m_path, path);
            return this.Tree.PathManager.Compare(path, m_path) == 0;
        }

        public virtual void Attach(ITree<Leaf> tree)
        {
            // These checks are Debug.Assert calls, so outside debug builds a second Attach simply
            // replaces the tree.
            System.Diagnostics.Debug.Assert(m_tree == null);
            m_tree = tree;
        }

        public virtual void Detach(ITree<Leaf> tree)
        {
            System.Diagnostics.Debug.Assert(m_tree == tree);
            m_tree = null;
        }

        public ITree<Leaf> Tree
        {
            get { return m_tree; }
        }
    }
}
