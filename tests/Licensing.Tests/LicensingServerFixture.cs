using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Galbemex.Licensing.Client;
using Galbemex.Licensing.Client.LicensingService;
using Stubs.LicensingServer;

namespace Licensing.Tests
{
    /// <summary>Starts the licence server stand-in on a free 127.0.0.1 port for the test class.</summary>
    public sealed class LicensingServerFixture : IDisposable
    {
        public LicensingServerFixture()
        {
            int port = TestPorts.FreePort();
            Server = new LicensingServer(port);
            Server.Start();
        }

        public LicensingServer Server { get; }

        public void Dispose() => Server.Dispose();

        /// <summary>
        /// A licence file as the client stores it, for one instance with module MOD1 valid from
        /// yesterday for a year. Its signature is zeros: it verifies against no key.
        /// </summary>
        public static byte[] UnsignedLicense(string instance, string extra = "")
        {
            var license = new license
            {
                applicationInstanceUri = instance,
                applicationType = new applicationType { name = "DraneTia" },
                customerId = 42,
                licenseDetails = new[]
                {
                    new licenseDetail
                    {
                        applicationTypesModuleId = "MOD1",
                        licenseStartDate = DateTime.Today.AddDays(-1),
                        expirationDate = DateTime.Today.AddYears(1),
                    },
                },
            };
            if (extra.Length > 0)
            {
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(extra);
                license.Any = new[] { doc.DocumentElement };
            }
            var summary = new LicenseSummary { Signature = new byte[128], LicenseFile = license, LastOnlineCheckDate = DateTime.Now.AddDays(-1) };
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(LicenseSummary)).Serialize(stream, summary);
                return stream.ToArray();
            }
        }
    }
}
