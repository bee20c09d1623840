using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// The base class for IPFilters that contains static helpers methods to create an IPFilter.
/// </summary>
public abstract class IPFilter : IIPFilter
{
  private static readonly IIPFilter _localHost = IPFilterSet.ReadonlySet([new SingleAddress(IPAddress.Loopback), new SingleAddress(IPAddress.IPv6Loopback)
        ]);

  /// <summary>
  /// Gets the address family of the addresses in the subset.
  /// </summary>
  protected abstract AddressFamily AddressFamily
  {
    get;
  }

  /// <summary>
  /// Checks if an IP address is in the range of this IPFilter.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if the address is in the range; otherwise, false.</returns>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  protected abstract bool MatchInternal(IPAddress address);

  /// <summary>
  /// Gets an IIPFilter that matches the IP addresses that are part of the localhost subset.
  /// </summary>
  public static IIPFilter Localhost
  {
    get { return _localHost; }
  }

  /// <summary>
  /// Checks if an IP address is in the range of the IPFilter.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if the address is in the range; otherwise, false.</returns>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  public bool Match(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    // Subclasses rely on this check: MatchInternal never sees an address of the other family.
    if (address.AddressFamily != AddressFamily)
    {
      return false;
    }
    return MatchInternal(address);
  }

  /// <summary>
  /// Creates an IIPFilter implementation from a string representation.
  /// </summary>
  /// <param name="filter">The string representation of the IPFilter to create.</param>
  /// <returns>The IIPFilter that is represented by the filter.</returns>
  /// <exception cref="ArgumentNullException">Filter is null.</exception>
  /// <exception cref="FormatException">Filter is not a valid IP filter string.</exception>
  /// <remarks>
  /// <para>Different types of filters are supported:</para>
  /// <list type="table">
  ///  <term>Single address</term>
  ///  <description>192.168.1.42</description>
  ///  <term>Address range</term>
  ///  <description>192.168.1.40-192.168.1.50</description>
  ///  <term>Subnet (using subnet mask)</term>
  ///  <description>192.168.1.40/255.255.255.0</description>
  ///  <term>Subnet (using bit count)</term>
  ///  <description>192.168.1.40/24</description>
  ///  <term>Subnet (IPv6)</term>
  ///  <description>fe80::</description>
  ///  <term>Localhost</term>
  ///  <description>localhost</description>
  ///  <term>Multiple filter elements</term>
  ///  <description>192.168.1.40, 192.168.1.40/24, localhost</description>
  /// </list>
  /// <para>You may combine different types of filters to form a single IIPFilter.</para>
  /// <para>Apply the IIPFilter to an IP addresses with the Match method.</para>
  /// </remarks>
  public static IIPFilter Parse(string filter)
  {
    ArgumentNullException.ThrowIfNull(filter);

    // Empty entries are dropped, so "a,,b" yields two elements. A single element returns its own
    // filter rather than a one-item set.
    string[] parts = Split(filter, ',');

    if (parts.Length > 1)
    {
      return ParseElementList(parts);
    }
    else
    {
      return ParseItem(filter);
    }
  }

  /// <summary>
  /// Parses a list of 1 or more filter elements.
  /// </summary>
  /// <param name="parts">The list of items.</param>
  /// <returns>The parsed filter.</returns>
  private static IIPFilter ParseElementList(IEnumerable<string> parts)
  {
    // The returned set is writable. A "localhost" element adds the shared read-only Localhost set
    // as one item.
    IPFilterSet set = [];
    foreach (string filter in parts)
    {
      set.Add(ParseItem(filter));
    }
    return set;
  }

  /// <summary>
  /// Parses a single IP filter.
  /// </summary>
  /// <param name="filter">The filter string.</param>
  /// <returns>The parsed filter.</returns>
  private static IIPFilter ParseItem(string filter)
  {
    string[] parts = Split(filter, '-');

    if (parts.Length > 2)
    {
      throw new FormatException("The range must with a single address, optionally combined with a maskk or two addresses separated by a -.");
    }
    else if (parts.Length == 1)
    {
      return ParseSingleValue(parts[0]);
    }
    else
    {
      return ParseDualValue(parts[0], parts[1]);
    }
  }

  /// <summary>
  /// Parses a non range filter element, either a single address or a subnet.
  /// </summary>
  /// <param name="addressRange">The single address or subnet.</param>
  /// <returns>The parsed filter implementation.</returns>
  private static IIPFilter ParseSingleValue(string addressRange)
  {
    string[] parts = Split(addressRange, '/');

    if (parts.Length > 2)
    {
      throw new FormatException("The address must be a single address, optionally combined with a single mask, separated by a /.");
    }
    else if (parts.Length == 1 && parts[0].Equals("localhost", StringComparison.OrdinalIgnoreCase))
    {
      // Recognized only on its own and case-insensitively; "localhost/24" fails in IPAddress.Parse
      // with FormatException.
      return Localhost;
    }

    IPAddress address = IPAddress.Parse(parts[0]);

    if (parts.Length == 2)
    {
      if (address.AddressFamily != AddressFamily.InterNetwork)
      {
        throw new FormatException("A mask can only be applied to an IPv4 address.");
      }

      try
      {
        // assume bits filter if length <= 2 or otherwise subnet filter
        string mask = parts[1];
        if (mask.Length <= 2)
        {
          int bits = int.Parse(parts[1], CultureInfo.InvariantCulture);
          return new Ipv4Subnet(address, bits);
        }

        IPAddress maskAddress = IPAddress.Parse(mask);
        return new Ipv4Subnet(address, maskAddress);
      }
      catch (FormatException ex)
      {
        throw new FormatException("Invalid mask value. " + ex.Message, ex);
      }
    }

    // An IPv6 address whose low 64 bits are zero, such as fe80::, becomes a /64 subnet. Any other
    // IPv6 address matches only itself.
    if (address.AddressFamily == AddressFamily.InterNetworkV6 && GetAddressValue(address).Low == 0)
    {
      return new Ipv6Subnet(address);
    }
    else
    {
      return new SingleAddress(address);
    }
  }

  /// <summary>
  /// Parses an address range string.
  /// </summary>
  /// <param name="start">The start address.</param>
  /// <param name="end">The end address.</param>
  /// <returns>The parsed filter.</returns>
  private static IIPFilter ParseDualValue(string start, string end)
  {
    IPAddress startAddress = IPAddress.Parse(start);
    IPAddress endAddress = IPAddress.Parse(end);

    return new AddressRange(startAddress, endAddress);
  }

  /// <summary>
  /// Splits a string by a separator and trims the parts.
  /// </summary>
  /// <param name="value">The string to split.</param>
  /// <param name="separator">The separator character.</param>
  /// <returns>The split string. All parts are trimmed of whitespace.</returns>
  private static string[] Split(string value, params char[] separator)
  {
    string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < parts.Length; i++)
    {
      parts[i] = parts[i].Trim();
    }
    return parts;
  }

  /// <summary>
  /// Gets the numeric value of an IP address.
  /// </summary>
  /// <param name="address">The address to convert.</param>
  /// <returns>The address as a 128 bit value.</returns>
  [CLSCompliant(false)]
  protected static AddressValue GetAddressValue(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    AddressValue value;
    byte[] addressBytes = address.GetAddressBytes();
    if (addressBytes.Length == 16) // IPv6
    {
      // low
      value.Low = GetBytesValue(addressBytes, 8, 8);
      //high
      value.High = GetBytesValue(addressBytes, 0, 8);
    }
    else if (addressBytes.Length == 4) // IPv4
    {
      value.Low = GetBytesValue(addressBytes, 0, 4);
      value.High = 0;
    }
    else
    {
      throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Address {0} is not supported.", address));
    }
    return value;
  }

  /// <summary>
  /// Big-endian accumulation. At most 8 bytes are read, which exactly fill a ulong, so the sum
  /// never overflows.
  /// </summary>
  private static ulong GetBytesValue(byte[] bytes, int start, int length)
  {
    ulong value = bytes[start];
    for (int i = start + 1; i < (start + length); i++)
    {
      value *= 256;
      value += bytes[i];
    }

    return value;
  }

  /// <summary>
  /// Represents a big integer value.
  /// </summary>
  /// <remarks>Limited to 128 bits.</remarks>
  [CLSCompliant(false)]
  protected struct AddressValue
  {
    public ulong Low;
    public ulong High;

    /// <summary>
    /// Compares the address to another address.
    /// </summary>
    /// <param name="other">The address to compare to.</param>
    /// <returns>0 if equal, 1 if greater, -1 if less.</returns>
    public int CompareTo(AddressValue other)
    {
      // High decides first and Low only breaks ties, which gives plain unsigned 128-bit order.
      if (High == other.High)
      {
        if (Low < other.Low)
        {
          return -1;
        }
        if (Low > other.Low)
        {
          return 1;
        }
        return 0;
      }
      if (High < other.High)
      {
        return -1;
      }
      return 1;
    }
  }
}
