/*
 * Watches one named value at a path, caching it when attached. On each notification it reads the
 * value again and calls the receiver with the old and new values only when they differ.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
  using System;

  public class ValueMonitor<Leaf>  : MonitorBase<Leaf>
    where Leaf: IEquatable<Leaf>
  {
    string m_name;
    Leaf m_value;
    Receiver m_receiver;
    public delegate void Receiver(ITree<Leaf> tree, string path, string name, Leaf oldVal, Leaf newVal);
    public ValueMonitor(string path, string name, Receiver rec)
      : base(path, false)
    {
      m_name= name;
      m_receiver= rec;
    }
    public override void Attach( ITree<Leaf> tree )
    {
      // Reads through the tree argument to take the baseline that the first Notify compares
      // against.
      m_value= tree.GetValue(Path, m_name, default(Leaf));
      base.Attach( tree );
    }
    public override bool IsInteresting( string path, bool aSubPath )
    {
      bool inter= base.IsInteresting(path, aSubPath);
      if(inter) return true;
      if (!this.Tree.IsScoped) return false;
      // In a scoped tree, a change at an ancestor of the watched path also counts as interesting.
      if (this.Tree.PathManager.IsAncestor(path, this.Path)) return true;
      return false;
    }

    public Leaf CurrentValue
    {
      get
      {
        return this.Tree.GetValue(Path, m_name , default(Leaf));
      }
    }

    public static bool IsEqual(Leaf l1, Leaf l2)
    {
      // Two nulls are equal, and a null first value against a non-null second is not; otherwise
      // Leaf's IEquatable Equals decides.
      if(l1==null)
      {if(l2==null) return true; else return false;}
      return l1.Equals(l2);
    }
    public override void Notify( TreeEvent<Leaf> tevent )
    {
      Leaf val= CurrentValue;
      if(!IsEqual(m_value, val))
      {
        m_receiver(this.Tree, this.Path, m_name, m_value, val);
        m_value= val;
      }
    }
  }
}
