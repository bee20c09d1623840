using System;
using System.Net;
using System.Net.Sockets;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// Represents a range of IP addresses.
/// </summary>
public sealed class AddressRange : IPFilter
{
  /// <summary>
  /// All comparisons use 128-bit values from GetAddressValue, computed once for the bounds.
  /// </summary>
  private readonly AddressFamily _addressFamily;
  private readonly IPAddress _start;
  private readonly AddressValue _startValue;
  private readonly IPAddress _end;
  private readonly AddressValue _endValue;

  /// <summary>
  /// Initializes a new instance of the AddressRange class.
  /// </summary>
  /// <param name="start">The first address in the range.</param>
  /// <param name="end">The last address in the range.</param>
  /// <exception cref="ArgumentNullException">Start or end is null.</exception>
  /// <exception cref="ArgumentException">The address family of start and end don't match.</exception>
  public AddressRange(IPAddress start, IPAddress end)
  {
    ArgumentNullException.ThrowIfNull(start);
    ArgumentNullException.ThrowIfNull(end);

    if (start.AddressFamily != end.AddressFamily)
    {
      throw new ArgumentException("Address families of the addresses in the range must match.");
    }

    _addressFamily = start.AddressFamily;

    // Start is not ordered against end; when start is greater, no address satisfies both bounds
    // and the range matches nothing.
    _start = start;
    _startValue = GetAddressValue(start);

    _end = end;
    _endValue = GetAddressValue(end);
  }

  /// <summary>
  /// Gets the address family of the addresses in the subset.
  /// </summary>
  /// <remarks>Can be Internetwork for IPv4 or InterNetworkV6 for IPv6.</remarks>
  protected override AddressFamily AddressFamily
  {
    get { return _addressFamily; }
  }

  /// <summary>
  /// Returns a string representation of the AddressRange's range.
  /// </summary>
  public override string ToString()
  {
    return _start.ToString() + "-" + _end.ToString();
  }

  /// <summary>
  /// Checks if an IP address is in the range of the AddressRange.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if address is in range; otherwise, false.</returns>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  protected override bool MatchInternal(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    AddressValue value = GetAddressValue(address);
    return value.CompareTo(_startValue) >= 0 && value.CompareTo(_endValue) <= 0;
  }
}
