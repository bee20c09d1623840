/*
 * Root of a named, described hierarchy, giving its setup path and top node.
 */
namespace Galbemex.Core.v2.Collections.Alpha
{
    public interface IHierarchyRoot
    {
        HierarchyPath Setup { get; }
        string Name { get; }
        string Description { get; }
        IHierarchyNode Root { get; }
    }
}
