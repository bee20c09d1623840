/*
 * Holds an ordered list of named values and finds them by scanning the list, matching names either
 * ordinally or ignoring case. Names may repeat, so Get returns the first match and GetAll returns
 * every match in list order.
 */
namespace Galbemex.Core.v2.Collections.Alpha
{
  using System;
  using System.Collections.Generic;
  

  public class NamedEntryCollection<T>
  {
    List<NamedEntry<T>> m_entries= new List<NamedEntry<T>>();
    public List<NamedEntry<T>> Entries
    {
      get{return m_entries;}
    }
    /// <summary>
    /// Builds a new array on each read, in list order, so changing the array does not touch the
    /// entries.
    /// </summary>
    public string[] Names
    {
      get
      {
        string[] ret= new string[m_entries.Count];
        for(int i=0;i<ret.Length;i++)
        {ret[i]= Entries[i].Name;}
        return ret;
      }
    }
    public bool ContainsIC(string name)
    {return Contains(StringComparer.OrdinalIgnoreCase, name);}
    public bool Contains(string name)
    {return Contains(StringComparer.Ordinal,name);}
    public bool Contains(StringComparer sc, string name)
    {
      foreach(NamedEntry<T> entry in this.Entries)
        if(sc.Compare(name, entry.Name)==0) return true;
      return false;
    }
    public T GetIC(string name)
    {return Get(StringComparer.OrdinalIgnoreCase, name);}
    public T Get(string name)
    {return Get(StringComparer.Ordinal, name);}
    public T Get(StringComparer sc, string name)
    {
      foreach(NamedEntry<T> entry in this.Entries)
        if(sc.Compare(name, entry.Name)==0) return entry.Value;
      // No match gives default(T), which for a reference type cannot be told apart from a stored
      // null.
      return default(T);
    }
    public T[] GetAll(StringComparer sc, string name)
    {
      List<T> list= new List<T>();
      foreach(NamedEntry<T> entry in this.Entries)
        if(sc.Compare(name, entry.Name)==0) list.Add(entry.Value);
      return list.ToArray();
    }
  }
}
