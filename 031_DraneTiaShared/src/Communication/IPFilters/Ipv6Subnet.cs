using System;
using System.Net;
using System.Net.Sockets;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// Represents an IPv6 IP subset.
/// </summary>
public sealed class Ipv6Subnet : IPFilter
{
  private readonly IPAddress _subnetAddress;
  /// <summary>
  /// The upper 64 bits. The interface ID is required to be zero, so this filter is always a /64.
  /// </summary>
  private readonly ulong _subnet;

  /// <summary>
  /// Initializes a new instance of the Ipv6Subnet class.
  /// </summary>
  /// <param name="subnet">The subnet address.</param>
  /// <exception cref="ArgumentNullException">Subnet is null.</exception>
  /// <exception cref="ArgumentException">Subnet is not an IPv6 address -or- The interface ID of subnet is not 0.</exception>
  public Ipv6Subnet(IPAddress subnet)
  {
    ArgumentNullException.ThrowIfNull(subnet);

    if (subnet.AddressFamily != AddressFamily.InterNetworkV6)
    {
      throw new ArgumentException("Address must be an IPv6 address.", nameof(subnet));
    }

    AddressValue value = GetAddressValue(subnet);
    if (value.Low != 0)
    {
      throw new ArgumentException("The interface ID of the address must be 0");
    }

    _subnetAddress = subnet;
    _subnet = value.High;
  }

  /// <summary>
  /// Checks if an IP address is in the range of the IPFilter.
  /// </summary>
  /// <param name="address">The address to check.</param>
  protected override bool MatchInternal(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    AddressValue value = GetAddressValue(address);
    // Only the prefix is compared: fe80:: matches fe80::1 and fe80::abcd:1 but not fe80:0:0:1::.
    // Scope IDs are not in the bytes, so fe80::1%3 matches too.
    return value.High == _subnet;
  }

  /// <summary>
  /// Gets the address family of the addresses in the subset.
  /// </summary>
  /// <remarks>Can be Internetwork for IPv4 or InterNetworkV6 for IPv6.</remarks>
  protected override AddressFamily AddressFamily
  {
    get { return _subnetAddress.AddressFamily; }
  }

  /// <summary>
  /// Returns the string representation of the subset.
  /// </summary>
  public override string ToString()
  {
    return _subnetAddress.ToString();
  }
}
