/*
 * Computes a 16-bit CRC over a byte array bit by bit and returns it as a decimal string, which
 * DraneTiaLicense parses back into an int.
 */
using System;
using System.Globalization;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Represents the CRC-16 Error-Detection method.
    /// </summary>
    public static class Crc16
    {
        const ushort bitlength = 4129; // CCITT Standard x^12 + x^5 + 1 (1000100000100001)

        /// <summary>
        /// Holds single-bit masks, not CRC values: index 1 is 1 and index 8 is 128, while index 0
        /// is unused. So _table[j] selects bit j-1 of a byte.
        /// </summary>
        static ushort[] _table = InitializeTable();

        private static ushort[] InitializeTable()
        {
            ushort[] bitvalues = new ushort[9];
            for (int i = 1; i <= 8; i++)
            {
                bitvalues[i] = (ushort)Math.Pow(2, (i - 1));
            }
            return bitvalues;
        }

        /// <summary>
        /// Computes a checksum for CRC-16.
        /// </summary>
        /// <param name="value">The data.</param>
        /// <returns>The checksum.</returns>
        public static string ComputeChecksum(byte[] value)
        {
            if (null == value)
            {
                throw new ArgumentNullException("value");
            }

            ushort shiftedBits;

            // The register starts with all bits set, so an empty array returns "65535".
            ushort actualValue = 65535;

            for (int i = 0; i <= (value.Length - 1); i++)
            {
                // Bits are taken from the most significant (j=8) down. When the register's top bit
                // differs from the data bit, the register is shifted left and XORed with the
                // polynomial; otherwise it is only shifted. No final XOR is applied.
                for (int j = 8; j >= 1; j--)
                {
                    if (((actualValue & 32768) == 32768 && (value[i] & _table[j]) != _table[j]) || ((actualValue & 32768) != 32768 && (value[i] & _table[j]) == _table[j]))
                    {
                        shiftedBits = (ushort)((actualValue & 32767) * 2);
                        actualValue = (ushort)(shiftedBits ^ bitlength);
                    }
                    else
                    {
                        actualValue = (ushort)((actualValue & 32767) * 2);
                    }
                }
            }
            return actualValue.ToString(CultureInfo.InvariantCulture);
        }
    }
}
