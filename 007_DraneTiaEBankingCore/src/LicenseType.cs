/*
 * Bit flags for license kinds; named kinds combine capability bits.
 */
using System;

namespace DraneTia.EBanking.Core
{
    [Flags]
    public enum LicenseType : int
    {
        NotSupported = 0,

        Windows = NeedsActivation + 0x1,
        /// <summary>
        /// Go is 0x6002: Online, SharedInstallation and bit 0x2.
        /// </summary>
        Go = Online + 0x2002,
        Asp = Online + 0x1004,
        Ccb = Online + 0x1008,

        Generic = 0x800,
        NeedsActivation = 0x1000,
        SharedInstallation = 0x2000,
        Online = 0x4000,
    }
}
