using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Net;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// An IIPFilter implementation that combines multiple IIPFilters in a collection.
/// </summary>
public sealed class IPFilterSet : IIPFilter, ICollection<IIPFilter>
{
  /// <summary>
  /// Set only by ReadonlySet. Once true, Add, Clear and Remove throw, while Contains, CopyTo and
  /// enumeration still work.
  /// </summary>
  private bool _readOnly;
  private readonly List<IIPFilter> _items;

  /// <summary>
  /// Initializes a new instance of the IPFilterSet class.
  /// </summary>
  public IPFilterSet()
  {
    _items = [];
  }

  /// <summary>
  /// Creates a new readonly instance of the IPFilterSet.
  /// </summary>
  /// <param name="filters">The items in the set.</param>
  /// <returns>An IPFilterSet instance.</returns>
  /// <exception cref="ArgumentNullException">The filters array is null.</exception>
  internal static IPFilterSet ReadonlySet(params IIPFilter[] filters)
  {
    IPFilterSet set = [];
    // The array's elements are copied into the list, so later changes to the array do not reach
    // the set. A null array throws ArgumentNullException.
    set._items.AddRange(filters);
    set._readOnly = true;
    return set;
  }

  /// <summary>
  /// Checks if an IP address is in the range of the IPFilter.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if the address is in the range; otherwise, false.</returns>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  public bool Match(IPAddress address)
  {
    // OR over the items in insertion order, stopping at the first match; an empty set matches
    // nothing. Null is not checked here, so an empty set returns false for it.
    foreach (IIPFilter range in _items)
    {
      if (range.Match(address))
      {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Adds an item to the set.
  /// </summary>
  /// <param name="item">The item to add.</param>
  /// <exception cref="InvalidOperationException">The set is ReadOnly.</exception>
  public void Add(IIPFilter item)
  {
    ValidateNotReadonly();
    // Duplicates are kept; Match is unaffected by them.
    _items.Add(item);
  }

  /// <summary>
  /// Removes all items from the set.
  /// </summary>
  /// <exception cref="InvalidOperationException">The set is ReadOnly.</exception>
  public void Clear()
  {
    ValidateNotReadonly();
    _items.Clear();
  }

  /// <summary>
  /// Check if the set contains an item.
  /// </summary>
  /// <param name="item">The item to check.</param>
  /// <returns>True if the item is in the set; otherwise false.</returns>
  public bool Contains(IIPFilter item)
  {
    // The filter classes shown do not override Equals, so for them this is reference identity, and
    // an equal filter parsed separately is not found.
    return _items.Contains(item);
  }

  /// <summary>
  /// Copies the items by the set to an array.
  /// </summary>
  /// <param name="array">The destination array.</param>
  /// <param name="arrayIndex">The arrayIndex at which to start.</param>
  public void CopyTo(IIPFilter[] array, int arrayIndex)
  {
    _items.CopyTo(array, arrayIndex);
  }

  /// <summary>
  /// Gets the number of items in the set.
  /// </summary>
  public int Count
  {
    get { return _items.Count; }
  }

  /// <summary>
  /// Gets a value indicating whether the set is ReadOnly.
  /// </summary>
  public bool IsReadOnly
  {
    get { return _readOnly; }
  }

  /// <summary>
  /// Removes an item from the set.
  /// </summary>
  /// <param name="item">The item to remove.</param>
  /// <returns>True if the item was removed; otherwise, false.</returns>
  public bool Remove(IIPFilter item)
  {
    ValidateNotReadonly();
    return _items.Remove(item);
  }

  /// <summary>
  /// Gets the enumerator of the set.
  /// </summary>
  /// <returns>An enumerator for enumerating the items in the set.</returns>
  public IEnumerator<IIPFilter> GetEnumerator()
  {
    return _items.GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator()
  {
    return _items.GetEnumerator();
  }

  /// <summary>
  /// Gets the string representation of the set.
  /// </summary>
  /// <returns>The string representation.</returns>
  public override string ToString()
  {
    StringBuilder builder = new();

    foreach (IIPFilter item in _items)
    {
      // A separator goes before every item except the first, giving "a, b, c".
      if (builder.Length > 0)
      {
        builder.Append(", ");
      }

      builder.Append(item.ToString());
    }

    return builder.ToString();
  }

  private void ValidateNotReadonly()
  {
    if (_readOnly)
    {
      throw new InvalidOperationException("The set is read only.");
    }
  }
}
