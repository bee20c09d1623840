/*
 * Provides path operations built on a few abstract primitives: subclasses supply Split, Join,
 * Compare, IsRooted, SplitAsNamePath and hashing. The other methods here split paths into arrays
 * of levels, compare them level by level with Compare, and rejoin a prefix or suffix with Join.
 * The same Compare drives IComparer and IEqualityComparer, so a manager can be handed to a set or
 * sorted collection and paths are matched by its own case rules.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using Galbemex.Core.v2.Text;

  public abstract class PathManagerBase : IPathManager, IComparer<string>, IEqualityComparer<string>
  {
    public abstract string Join( string[] parts , int startIx, int count);
    /// <summary>
    /// Splits the path into a name and a directory and returns the name. fullDir receives root
    /// joined with that directory, or root alone when the path has no directory part.
    /// </summary>
    public virtual string ComputePath(string root, string relativeOrAbsolutePath, out string fullDir)
    {
      string dir;
      string fn= this.SplitAsNamePath(relativeOrAbsolutePath, out dir);
      string directory= dir==null ? this.Join(root) : this.Join(root,dir);
      fullDir = directory;
      return fn;
    }

    public virtual   bool IsCaseSensitive
    {
      // Probes the comparer with one letter pair: a nonzero result for "a" against "A" means case
      // matters.
      get { return Compare("a","A")!=0; }
    }

    public virtual string Join( params string[] parts )
    {
      return Join(parts,0,parts.Length);
    }
    public abstract string[] Split( string path );

    public virtual string GetParent( string path )
    {
      string[] elems= Split(path);
      // Zero or one level means there is no parent. With the default manager "/a" splits into ""
      // and "a", so its parent is "", and "" itself has none.
      if(elems.Length<= 1) return null;
      return this.Join(elems,0,elems.Length-1);
    }

    //! return path relative to root if root is an ancestor of path, or null otherwise.
    public virtual string GetRelative( string root, string path )
    {
      string[] rootElems= this.Split(root);
      string[] elems= this.Split(path);
      // Example with the default manager: root "/a" splits into two levels and "/a/b/c" into four.
      // The first two match, so levels 2 and 3 join to "b/c". Equal paths give "".
      if(rootElems.Length > elems.Length) return null;
      for(int i=0;i<rootElems.Length;i++)
        if(Compare(rootElems[i],elems[i])!=0) return null;
      int numChildElems= elems.Length-rootElems.Length;
      if(numChildElems==0) return "";
      string childPath= this.Join(elems,rootElems.Length,numChildElems);
      return childPath;
    }

    public virtual bool IsAncestor(string root, string path)
    {
      return GetRelative(root,path)!=null;
    }

    public abstract bool IsRooted( string path );
    public abstract int Compare( string path1, string path2 );
    public abstract string SplitAsNamePath(string fullPath,out string directory);
    public abstract int GetHashCode(string obj);

    public virtual string GetCommonAncestor(params string[] paths)
    {
      if(paths==null || paths.Length==0) return null;
      if(paths.Length==1) return paths[0];
      string[][] splitPath= new string[paths.Length][];
      for(int idx=0;idx<paths.Length;idx++)
      {
        splitPath[idx]= this.Split(paths[idx]);
      }
      // The scan stops at the shortest path, so a path that is a prefix of all the others is
      // returned as it is.
      int minLen= int.MaxValue;
      foreach(string[] a in splitPath)
        if(a.Length<minLen) minLen= a.Length;
      if(minLen==0) return null;
      for(int lvl= 0;lvl< minLen; lvl++)
      {
        string common= splitPath[0][lvl];
        for(int pathIdx=1;pathIdx<paths.Length;pathIdx++)
          if(this.Compare(common,splitPath[pathIdx][lvl])!=0)
            return this.Join(splitPath[0],0, lvl);
      }
      return this.Join(splitPath[0],0,minLen);
    }

    public virtual int NumLevels(string path)
    {
      string[] components= this.Split(path);
      return components.Length;
    }

    public virtual bool IsImmediateChild(string parent, string child)
    {
      string[] parentLevels= this.Split(parent);
      string[] childLevels= this.Split(child);
      if(parentLevels.Length+1 != childLevels.Length) return false;
      for(int idx= 0;idx < parentLevels.Length; idx++)
        if(this.Compare(parentLevels[idx], childLevels[idx]) != 0)
          return false;
      return true;
    }
    public virtual string GetImmediateChild(string parent, string child)
    {
      string[] parentLevels= this.Split(parent);
      string[] childLevels= this.Split(child);
      // Returns child cut to one level below parent, so parent "/a" with "/a/b/c" gives "/a/b".
      // The result is null when child is not strictly deeper or any level differs.
      if(parentLevels.Length>= childLevels.Length) return null;
      for(int idx= 0;idx < parentLevels.Length; idx++)
        if(this.Compare(parentLevels[idx], childLevels[idx]) != 0)
          return null;
      return this.Join(childLevels, 0,parentLevels.Length+1);
    }

    private IEnumerable<string> Filter(FilterPath del, IEnumerable<string> it)
    {
      foreach(string path in it)
      {if(del(path)) yield return path;}
    }
    public delegate bool FilterPath(string path);
    int IComparer<string>.Compare( string x, string y )
    {
      return this.Compare(x,y);
    }
    bool IEqualityComparer<string>.Equals( string x, string y )
    {
      return this.Compare(x,y) == 0;
    }
    int IEqualityComparer<string>.GetHashCode( string obj )
    {
      return this.GetHashCode(obj);
    }
    /// <summary>
    /// Adds the path cut to one level below root, for every path that lies below root at any
    /// depth; the set removes duplicates using this manager's comparison.
    /// </summary>
    public virtual IEnumerable<string> GetChildren( string root, IEnumerable<string> paths )
    {
      StringSet ss = new StringSet(this);
      foreach(string path in paths)
      {
        string rel= this.GetImmediateChild(root, path);
        if(rel!=null) ss.Add(rel);
      }
      return ss;
    }
    public abstract StringComparer Comparer{get;set;}
  }
}
