using System;
using System.Net;
using System.Net.Sockets;

namespace DraneTia.Shared.Communication.IPFilters;

/// <summary>
/// Represents an IPv4 subnet.
/// </summary>
public sealed class Ipv4Subnet : IPFilter
{
  /// <summary>
  /// Not readonly because both constructors assign them through Initialize.
  /// </summary>
  private AddressFamily _addressFamily;
  private uint _network;
  private uint _mask;

  /// <summary>
  /// Initializes a new instance of the Ipv4Subnet class.
  /// </summary>
  /// <param name="address">The subnet address.</param>
  /// <param name="mask">IP mask in the form of an IP address, for example 255.255.255.0.</param>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  /// <exception cref="ArgumentException">Address or mask are not IPv4 addresses.</exception>
  public Ipv4Subnet(IPAddress address, IPAddress mask)
  {
    ArgumentNullException.ThrowIfNull(mask);

    if (mask.AddressFamily != AddressFamily.InterNetwork)
    {
      throw new ArgumentException("The mask must be an IPv4 address.");
    }
    uint intMask = (uint)GetAddressValue(mask).Low;
    Initialize(address, intMask);
  }

  /// <summary>
  /// Initializes a new instance of the Ipv4Subnet class.
  /// </summary>
  /// <param name="address">The subnet address.</param>
  /// <param name="bits">Number of bits in the mask, for example 24.</param>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  /// <exception cref="ArgumentException">Address is not an IPv4 address -or- bits is less than 0 or greater than 32.</exception>
  public Ipv4Subnet(IPAddress address, int bits)
  {
    // 0 bits gives mask 0, which matches every IPv4 address; 32 bits matches exactly one address.
    if (bits < 0 || bits > 32)
    {
      throw new ArgumentException("bits must be larger than or equal to 0 and less than or equal to 32.");
    }

    uint mask = MaskfromBits(bits);
    Initialize(address, mask);
  }

  private void Initialize(IPAddress address, uint mask)
  {
    ArgumentNullException.ThrowIfNull(address);

    if (address.AddressFamily != AddressFamily.InterNetwork)
    {
      throw new ArgumentException("The address must be an IPv4 address.");
    }

    _addressFamily = address.AddressFamily;

    _mask = mask;
    _network = ((uint)GetAddressValue(address).Low) & mask;
  }

  /// <summary>
  /// Gets the address family of the addresses in the subset.
  /// </summary>
  protected override AddressFamily AddressFamily
  {
    get { return _addressFamily; }
  }

  /// <summary>
  /// Returns the string representation of the IPv4 filter.
  /// </summary>
  public override string ToString()
  {
    return new IPAddress(GetBytes(_network)).ToString() + '/' + new IPAddress(GetBytes(_mask)).ToString();
  }

  /// <summary>
  /// Checks if the address is in the subnet.
  /// </summary>
  /// <param name="address">The address to check.</param>
  /// <returns>True if the address is in the subnet; otherwise, false.</returns>
  /// <exception cref="ArgumentNullException">Address is null.</exception>
  protected override bool MatchInternal(IPAddress address)
  {
    ArgumentNullException.ThrowIfNull(address);

    return ((uint)GetAddressValue(address).Low & _mask) == _network;
  }

  private static uint MaskfromBits(int bits)
  {
    uint mask = 0;
    for (int i = 1; i <= bits; i++)
    {
      int power = 32 - i;
      // For i = 1, 1 << 31 is int.MinValue, and the cast to uint gives 0x80000000, the top bit.
      // For example, bits = 24 gives 0xFFFFFF00.
      mask |= (uint)(1 << power);
    }
    return mask;
  }

  private static byte[] GetBytes(uint addressValue)
  {
    byte[] bytes = new byte[4];
    // The least significant byte goes last, which is network byte order for the IPAddress
    // constructor.
    for (int i = 3; i >= 0; i--)
    {
      bytes[i] = (byte)(addressValue % 256);
      addressValue /= 256;
    }

    return bytes;
  }
}
