using System.IO;
using System.Text;
using DraneTiaSetupUI;
using Xunit;

namespace SetupUI.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// A null Text stands for a clipboard without text, so ContainsText follows it.
        /// </summary>
        private sealed class FakeClipboard : IClipboardHandler
        {
            public string Text { get; set; }
            public bool ContainsText() => Text != null;
            public string ReadText() => Text;
        }

        // The control number is made up: no licence in these tests passes the check.
        private const string EnglishLicense =
            "License Name: Test Company BV\r\nSerial Number: 4711000123\r\nModule Data: ABCDEFGHJK MNPQRSTUVW XYZ2345678\r\n" +
            "Check Number: 1234567\r\nVersion: 1001B0300\r\n";

        /// <summary>
        /// Only the clipboard is faked; the real file system lets WriteLicenseFile write an actual
        /// file.
        /// </summary>
        private static ClipboardLicenseReader Reader(string text) =>
            new ClipboardLicenseReader(new FakeClipboard { Text = text }, new FileSystem());

        [Fact]
        public void ALicenceOnTheClipboardIsReadCheckedAndWrittenToTheLicenceFile()
        {
            var reader = Reader(EnglishLicense);

            Assert.Equal(1, reader.LicensesOnClipboard());
            var license = reader.ReadLicenseFromClipboard();
            Assert.Equal("Test Company BV", license.LicenseName);
            Assert.Equal("4711000123", license.SerialNumber);
            // The three module data groups are joined without the spaces between them.
            Assert.Equal("ABCDEFGHJKMNPQRSTUVWXYZ2345678", license.ModuleString);
            Assert.Equal("1234567", license.ControlNumber);
            Assert.Equal("1001B0300", license.VersionNumber);
            Assert.False(license.IsCorrectLicense());

            string file = license.WriteLicenseFile();
            try
            {
                // The file holds version, module string, name, serial and control number in that
                // order, each ending in CRLF.
                Assert.Equal("1001B0300\r\nABCDEFGHJKMNPQRSTUVWXYZ2345678\r\nTest Company BV\r\n4711000123\r\n1234567\r\n", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheActivationFieldsAreReadFromADutchLicence()
        {
            // Dutch labels, all on one line and separated only by spaces, must parse like the
            // English lines.
            var license = Reader("Licentienaam: Test BV Serienummer: 4711000123 Modulegegevens: ABCDEF Controlenummer: 99999 " +
                "Versie: 90E20 Klantnummer: 12A45 Activeringssleutel: short").ReadLicenseFromClipboard();

            Assert.Equal("90E20", license.VersionNumber);
            Assert.Equal("12A45", license.CustomerNumber);
            Assert.Equal("short", license.ActivationKey);
            Assert.False(license.IsCorrectLicense());
        }

        [Fact]
        public void AMissingFieldOrRepeatedLicencesAreNotRead()
        {
            var missing = Reader(EnglishLicense.Replace("Serial Number: 4711000123\r\n", ""));
            Assert.Equal(0, missing.LicensesOnClipboard());
            Assert.Null(missing.ReadLicenseFromClipboard());

            var twice = Reader(EnglishLicense + EnglishLicense);
            Assert.Equal(2, twice.LicensesOnClipboard());
            // Both licences are counted, but neither is read because the reader cannot choose
            // between them.
            Assert.Null(twice.ReadLicenseFromClipboard());

            Assert.Null(Reader("nothing here").ReadLicenseFromClipboard());
        }

        [Fact]
        public void ALicenceWithAnEmptyFieldIsRefused()
        {
            var license = Reader(EnglishLicense).ReadLicenseFromClipboard();
            // Emptying a field after a successful read must still make the check refuse.
            license.SerialNumber = "";

            Assert.False(license.IsCorrectLicense());
        }

        [Fact]
        public void TheChecksumIsCrc16Ccitt()
        {
            // CRC-16/CCITT-FALSE of "123456789" is 0x29B1.
            Assert.Equal("10673", Crc16.ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
        }
    }
}
