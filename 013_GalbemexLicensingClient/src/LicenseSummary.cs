/*
 * Serializable record pairing a license with its signature bytes and the last online check date.
 */
using System;
using Galbemex.Licensing.Client.LicensingService;

namespace Galbemex.Licensing.Client
{
    [Serializable]
    public class LicenseSummary
    {
        public byte[] Signature { get; set; }
        public license LicenseFile { get; set; }
        public DateTime LastOnlineCheckDate { get; set; }
    }
}
