/*
 * Carries the tree and path of one change to monitors, and defines the callback that receives it.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
  public class TreeEvent<Leaf>
  {
    public readonly ITree<Leaf> Tree;
    public readonly string Path;
    public TreeEvent(ITree<Leaf> tree, string path)
    {
      this.Tree = tree;
      this.Path = path;
    }
    public delegate void Receiver(TreeEvent<Leaf> te);
  }
}
