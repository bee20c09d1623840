/*
 * Implements the path primitives for strings split by a separator, '/' by default. Paths are
 * compared with a replaceable StringComparer that starts as ordinal ignore-case, so paths that
 * differ only in case match.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Collections;

    public class PathManagerDefault : PathManagerBase
    {
      public override StringComparer Comparer
      {
        get{return m_comparer;}
        set{m_comparer= value;}
      }
      public char Separator
      {
        get { return this.m_separator; }
        set { this.m_separator = value; }
      }
      public override string Join( string[] parts, int startIx, int count )
      {
        StringBuilder buf = new StringBuilder();
        // Zero parts give null rather than an empty string.
        if(count==0) return null;
        buf.Append(parts[startIx]);
        while(--count > 0)
        {
          buf.Append(this.Separator);
          string seg= parts[++startIx];
          // A rooted segment, one that starts with the separator or is empty, discards everything
          // built so far: Join("a","/b") gives "/b", and Join("a","") gives "".
          if(IsRooted(seg)) buf.Remove(0,buf.Length);
          buf.Append(seg);
        }
        return buf.ToString();
      }
      public override string[] Split( string path )
      {
        if(string.IsNullOrEmpty(path)) return new string[0];
        // A rooted path keeps an empty first element: "/a/b" gives "", "a", "b", which Join turns
        // back into "/a/b".
        string[] elems = path.Split( this.Separator );
        return elems;
      }
      char m_separator = '/';
      StringComparer m_comparer= StringComparer.OrdinalIgnoreCase;
      public override bool IsRooted( string path )
      {
        if(string.IsNullOrEmpty( path )) return true;
        if(path[0] == Separator) return true;
        return false;
      }
      public override int Compare( string path1, string path2 )
      {
        return m_comparer.Compare(path1, path2);
      }
      public override int GetHashCode( string obj )
      {
        return this.m_comparer.GetHashCode(obj);
      }
      public override string SplitAsNamePath( string fullPath, out string directory )
      {
        int ix= fullPath.LastIndexOf(this.Separator);
        if(ix< 0)
        {
          directory = null;
          return fullPath;
        }
        // Splits at the last separator: "/a/b" gives directory "/a" and name "b", and "/b" gives
        // directory "".
        directory = fullPath.Substring(0,ix);
        return fullPath.Substring(ix+1);
      }

    }
}
