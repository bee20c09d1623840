using System;
using System.Net;
using System.Net.Sockets;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// Represents an IP filter that matches a singe IP address.
/// </summary>
public sealed class SingleAddress : IPFilter
{
  private readonly IPAddress _address;

  /// <summary>
  /// Initializes a new instance of the SingleAddress class.
  /// </summary>
  /// <param name="address">The IP address to match.</param>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  public SingleAddress(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    _address = address;
  }

  /// <summary>
  /// Gets the address family of the addresses in the subset.
  /// </summary>
  /// <remarks>Can be Internetwork for IPv4 or InterNetworkV6 for IPv6.</remarks>
  protected override AddressFamily AddressFamily
  {
    get { return _address.AddressFamily; }
  }

  /// <summary>
  /// Checks if the address is identical to the filter address.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if the address matches the subset; otherwise, false.</returns>
  /// <remarks>This method does not check the address family, this is done by the base class Match method.</remarks>
  protected override bool MatchInternal(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    // IPAddress.Equals also compares the IPv6 scope ID, so fe80::1%3 does not match fe80::1. An
    // IPv4 address and its IPv4-mapped IPv6 form never match, since Match rejects the other family
    // first.
    return _address.Equals(address);
  }

  /// <summary>
  /// Gets the string representation of the address.
  /// </summary>
  /// <returns>The user friendly string representation of the address.</returns>
  public override string ToString()
  {
    return _address.ToString();
  }
}
