/*
 * Flag bits for license types, where composite members contain the single bits listed below them.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice
{
    using System;

    [Flags]
    public enum LicenseType
    {
        NotSupported = 0,
        /// <summary>
        /// 0x1001 is NeedsActivation (0x1000) plus bit 0x1; Go (0x6002) likewise contains
        /// SharedInstallation and Online.
        /// </summary>
        Windows = 0x1001,
        Go = 0x6002,
        Asp = 0x5004,
        Ccb = 0x5008,
        Generic = 0x800,
        NeedsActivation = 0x1000,
        SharedInstallation = 0x2000,
        Online = 0x4000
    }
}
