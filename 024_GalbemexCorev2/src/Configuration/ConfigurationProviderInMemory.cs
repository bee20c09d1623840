/*
 * Keeps configuration nodes in memory, keyed by hierarchical path strings in a HierarchyCollection
 * that uses the provider's Naming. GetLocalNode looks a node up by path and, when asked to create
 * it, builds it through the overridable CreateNode, registers and signals it, then makes sure its
 * ancestors exist. GetChildNames and GetFullLocalPath answer from the same collection. All three
 * take one shared lock, so lookup and creation from different threads don't interleave.
 */
using System;
using Galbemex.Core.v2.Collections;

namespace Galbemex.Core.v2.Configuration
{
    public class ConfigurationProviderInMemory : ConfigurationProvider
    {
        /// <summary>
        /// Maps each path to its node; paths are split by the Naming built in the constructor from
        /// the separator character.
        /// </summary>
        private HierarchyCollection<IConfigurationNode> m_entries;
        private object m_lock = new object();

        public ConfigurationProviderInMemory(string name, char separator) : base(name, new HierarchyPath(true, separator))
        {
            m_entries = new HierarchyCollection<IConfigurationNode>(Naming);
        }

        public ConfigurationProviderInMemory(string name)
            : this(name, '.')
        {
        }

        /// <summary>
        /// Overridable factory for new nodes; by default it makes a ConfigurationNodeInMemory that
        /// belongs to this provider.
        /// </summary>
        protected virtual IConfigurationNode CreateNode(string localPath)
        {
            return new ConfigurationNodeInMemory(this);
        }

        protected override IConfigurationNode GetLocalNode(string path, bool create)
        {
            lock (m_lock)
            {
                // normalize empty paths:
                if (path == null) path = "";

                // find existing node
                IConfigurationNode node = m_entries.Get(path);
                if (node != null) return node;

                // don't create
                if (!create) return null;

                // create as necessary
                node = CreateNode(path);
                // The node is registered before its parent is handled, so the parent recursion
                // never revisits this path.
                m_entries.Add(path, node);
                SignalNewNode(node);

                // create parent node as necessary 
                if (!Naming.IsRoot(path))
                {
                    string parentPath = Naming.GetParentName(path);
                    // Walks upward until Naming reports a root or an ancestor already exists; with
                    // '.' as separator, creating "a.b.c" also ensures "a.b" and then "a". C# lock
                    // is re-entrant for the same thread, so this recursive call under m_lock does
                    // not deadlock.
                    GetLocalNode(parentPath, true);
                }

                return node;
            }
        }

        public override string[] GetChildNames(IConfigurationNode node)
        {
            lock (m_lock)
            {
                return m_entries.GetChildNames(GetFullLocalPath(node));
            }
        }

        protected override string GetFullLocalPath(IConfigurationNode node)
        {
            lock (m_lock)
            {
                return m_entries.GetPath(node);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
        }

        ~ConfigurationProviderInMemory()
        {
            Dispose(false);
        }

        #endregion
    }
}
