/*
 * Read-only node of a named hierarchy, with children and string values looked up by name.
 */
namespace Galbemex.Core.v2.Collections.Alpha
{
    public interface IHierarchyNode
    {
        string[] ChildNames { get; }
        IHierarchyNode GetChild(string name);
        IHierarchyNode Parent { get; }
        IHierarchyRoot Hierarchy { get; }
        string[] Names { get; }
        string GetString(string name);
    }
}
