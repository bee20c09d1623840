/*
 * Finds, creates and merges tree nodes by path string, lists the children under a relative path,
 * and exposes the underlying tree and an object to lock on.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    using System.Collections.Generic;

    public interface INodeManager<Leaf>
    {
        string RootPath { get; }
        bool GetNodeLocal(string path, bool createIfNotExist, out INode<Leaf> node);
        INode<Leaf> GetOrCreate(string path);
        bool TryGetNode(string path, out INode<Leaf> leaf);
        INode<Leaf> MergeWith(string path, IEnumerable<NamedEntry<Leaf>> src, bool replaceExisting);
        ITreeInternal<Leaf> TreeInternal { get; }
        IEnumerable<string> GetChildrenLocal(string relPath);
        object Lock { get; }
    }
}
