namespace Galbemex.Core.v2.Collections.Trees
{
    using System.Collections.Generic;

    using Galbemex.Core.v2.Text;

    /// <summary>
    /// A path-addressed node in a tree that stores Leaf values under string names. It exposes its
    /// parent, its manager and the parts of its path.
    /// </summary>
    public interface INode<Leaf> : IStringLookup
    {
        ITree<Leaf> Tree { get; }
        // Method of convenience - currently needed since I have chosen sub-classing which makes it impossible
        // to have a stronly typed Entries attribute.
        IEnumerable<NamedEntry<Leaf>> Entries { get; }

        Leaf this[string name] { get; set; }
        Leaf Get(string name, Leaf defaultVal);
        /// <summary>
        /// overwriteIfExists decides whether an existing value for the name is replaced.
        /// </summary>
        Leaf Set(string name, Leaf leaf, bool overwriteIfExists);
        bool TryGet(string name, out Leaf value);
        INode<Leaf> MergeWith(IEnumerable<NamedEntry<Leaf>> src, bool replaceExisting);
        INode<Leaf> SetTo(IEnumerable<NamedEntry<Leaf>> src);
        // Since each node is recursive, we need some carefullness when clearning
        // local names.
        void ClearLocal();
        INodeManager<Leaf> TreeProvider { get; }
        INode<Leaf> Parent { get; }
        string ParentPath { get; }
        string BasePath { get; }
        string LocalPath { get; }
        string Path { get; }
        IEnumerable<string> LocalNames { get; }
        IEnumerable<NamedEntry<Leaf>> LocalEntries { get; }
        bool TryGetLocal(string name, out Leaf val);
        Leaf GetLocal(string name, Leaf defaultVal);
        IEnumerable<string> LocalChildren { get; }
    }
}
