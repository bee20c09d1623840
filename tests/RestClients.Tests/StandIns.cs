using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace RestClients.Tests
{
    /// <summary>
    /// The certificate the https stand-ins present (also the PFX the SAML test signs with). Mono's
    /// HttpClient checks a server certificate against its trust folder
    /// ($XDG_CONFIG_HOME/.mono/new-certs/Trust, one PEM per OpenSSL subject hash, as cert-sync
    /// writes it), so the tests trust this one certificate there, in a folder of their own.
    /// </summary>
    internal static class StandIns
    {
        // openssl x509 -hash of the certificate in StandIn.pfx
        private const string SubjectHash = "88d0bdcb";

        public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(StandIns).Assembly.CodeBase).LocalPath);
        public static readonly byte[] PfxBytes = File.ReadAllBytes(Path.Combine(Folder, "StandIn.pfx"));
        public static readonly X509Certificate2 Certificate = new X509Certificate2(PfxBytes, string.Empty);

        static StandIns()
        {
            var config = Path.Combine(Folder, "config");
            var trust = Directory.CreateDirectory(Path.Combine(config, ".mono", "new-certs", "Trust"));
            File.WriteAllText(Path.Combine(trust.FullName, SubjectHash + ".0"),
                "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(Certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }

        public static string Data(string name) => Path.Combine(Folder, name);
    }
}
