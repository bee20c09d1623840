/*
 * Tree operations for internal use: reading a node's entries and names, looking up values on a
 * node, registering a node, node manager or path for events, and marking the start and end of
 * jobs.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    using System.Collections.Generic;

    public interface ITreeInternal<Leaf> : ITree<Leaf>
    {
        IEnumerable<NamedEntry<Leaf>> GetEntries(INode<Leaf> leaf);
        IEnumerable<string> GetNames(INode<Leaf> leaf);
        // Can be used in customized events to suppress notifications
        bool TryGet(INode<Leaf> node, string name, out Leaf leaf);
        bool RegisterEvents(INode<Leaf> node);
        bool RegisterEvents(INodeManager<Leaf> tp);
        bool RegisterEvents(string path, bool subPath);
        int StartJob();
        int DoneJob();
    }
}
