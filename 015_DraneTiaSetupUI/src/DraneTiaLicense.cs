/*
 * Holds one license's fields, checks them against the control number and writes them to a
 * temporary file. IsCorrectLicense builds a fixed-layout byte buffer from serial, name, version
 * and module data. It takes Crc16 over the buffer's even-indexed and odd-indexed bytes and
 * compares a number derived from both checksums with ControlNumber, retrying with single spaces in
 * the name doubled. WriteLicenseFile stores the fields line by line through IFileSystem.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DraneTiaSetupUI
{
    public class DraneTiaLicense : IDraneTiaLicense
    {
        private readonly IFileSystem _fileSystem;
        /// <summary>
        /// Both lengths are overwritten by every private check call before they are used, and they
        /// keep the layout of the last buffer built.
        /// </summary>
        private int versionNumberLength = 9;
        private int licenseStringLength = 0;
        private const int licenseNameLength = 50;
        private const int controlNumberLength = 10;
        private const int serialNumberLength = 10;
        private const int moduleStringLength = 50;

        public string LicenseName { get; set; }
        public string SerialNumber { get; set; }
        public string ModuleString { get; set; }
        public string ControlNumber { get; set; }
        public string VersionNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string ActivationKey { get; set; }


        /// <summary>
        /// An empty customer number and activation key mark a license without activation data, both
        /// in IsCorrectLicense and in WriteLicenseFile.
        /// </summary>
        public DraneTiaLicense(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem ?? throw new ArgumentNullException("fileSystem");
            CustomerNumber = string.Empty;
            ActivationKey = string.Empty;
        }

        public bool IsCorrectLicense()
        {
            if (string.IsNullOrEmpty(LicenseName)) return false;
            if (string.IsNullOrEmpty(SerialNumber)) return false;
            if (string.IsNullOrEmpty(ModuleString)) return false;
            if (string.IsNullOrEmpty(ControlNumber)) return false;
            if (string.IsNullOrEmpty(VersionNumber)) return false;

            var licenseName = LicenseName;
            var correct = false;
            // The name is checked as given, then in variants with exactly one space doubled (the
            // 1st up to the 8th), each built from the unchanged LicenseName. The variant built in
            // the ninth pass is never checked. A matching variant replaces LicenseName. For
            // example, "A B C" is tried as "A B C", "A  B C" and "A B  C", after which the
            // unchanged name is repeated.
            for (int i = 1; i < 10; i++)
            {
                if (IsCorrectLicense(licenseName))
                {
                    LicenseName = licenseName;
                    correct = true;
                    break;
                }
                else
                {
                    licenseName = ReplaceNthOccurance(LicenseName, " ", "  ", i);
                }
            }
            // When both activation parts are present, the key must also be exactly 36 characters
            // and the customer number must consist of ASCII digits only.
            if (correct && ActivationKey.Length > 0 && CustomerNumber.Length > 0)
            {
                correct = ActivationKey.Length == 36
                    && CustomerNumber.All(c => c >= '0' && c <= '9');
            }
            return correct;
        }

        public string WriteLicenseFile()
        {
            // Path.GetTempFileName creates an empty file. It is overwritten here and left on disk,
            // and the caller receives its path.
            string tempFile = Path.GetTempFileName();
            // Lines end in CRLF in this order: version, module, name, serial, control number, then
            // customer number and key when both exist. A version under 9 characters gets a leading
            // "~", as in the checksum buffer.
            string content = (VersionNumber.Length < 9 ? "~" : "") + VersionNumber + "\r\n" + ModuleString + "\r\n" + LicenseName + "\r\n" +
                SerialNumber + "\r\n" + ControlNumber + "\r\n";
            if (ActivationKey.Length > 0 && CustomerNumber.Length > 0)
            {
                content += CustomerNumber + "\r\n" + ActivationKey + "\r\n";
            }
            _fileSystem.WriteFile(tempFile, content);
            return tempFile;
        }

        private bool IsCorrectLicense(string licenseName)
        {
            // The name is padded to 50 characters, encoded as code page 1252 and converted to code
            // page 437 before going into the buffer.
            byte[] licenseNameBytes = Encoding.GetEncoding(1252).GetBytes(licenseName.PadRight(licenseNameLength));
            licenseNameBytes = CpConvertToDos(licenseNameBytes);

            byte[] serialNumberBytes = Encoding.ASCII.GetBytes(SerialNumber.PadRight(serialNumberLength));
            byte[] moduleStringBytes = Encoding.ASCII.GetBytes(ModuleString.PadRight(moduleStringLength).Substring(0, moduleStringLength));
            byte[] versionNumberBytes;
            // A version shorter than 9 characters takes 6 bytes: "~" plus the version padded to 5.
            // Otherwise the version is padded to 9, so the buffer is 118 or 121 bytes.
            if (VersionNumber.Length < 9)
            {
                versionNumberLength = 6;
                versionNumberBytes = Encoding.ASCII.GetBytes("~" + VersionNumber.PadRight(5));
            }
            else
            {
                versionNumberLength = 9;
                versionNumberBytes = Encoding.ASCII.GetBytes(VersionNumber.PadRight(versionNumberLength));
            }

            licenseStringLength = 10 + licenseNameLength + 1 + versionNumberLength + 1 + moduleStringLength;

            byte[] licenseStringBytes = new byte[licenseStringLength];

            // Layout: serial at 0, name at 10, "A" at 60, version at 61, "B" right after the
            // version, and module data last.
            serialNumberBytes.CopyTo(licenseStringBytes, 0);
            licenseNameBytes.CopyTo(licenseStringBytes, 10);
            Encoding.ASCII.GetBytes("A").CopyTo(licenseStringBytes, 10 + licenseNameLength);
            versionNumberBytes.CopyTo(licenseStringBytes, 10 + licenseNameLength + 1);
            Encoding.ASCII.GetBytes("B").CopyTo(licenseStringBytes, 10 + licenseNameLength + 1 + versionNumberLength);
            moduleStringBytes.CopyTo(licenseStringBytes, 10 + licenseNameLength + 1 + versionNumberLength + 1);

            //Calculate Check Sum
            byte[] evenLicenseStringBytes;
            // Even-index bytes go into one array and odd-index bytes into the other. That gives 61
            // and 60 bytes for a 121-byte buffer, or 59 each for 118 bytes.
            if (licenseStringLength % 2 == 0)
            {
                evenLicenseStringBytes = new byte[licenseStringLength / 2];
            }
            else
            {
                evenLicenseStringBytes = new byte[licenseStringLength / 2 + 1];
            }

            byte[] oddLicenseStringBytes = new byte[licenseStringLength / 2];
            for (int i = 0; i < licenseStringLength; i += 2)
            {
                evenLicenseStringBytes[i / 2] = licenseStringBytes[i];
            }
            for (int i = 1; i < licenseStringLength; i += 2)
            {
                oddLicenseStringBytes[i / 2] = licenseStringBytes[i];
            }
            // The CRC of the even-indexed bytes is stored in oddSum and the CRC of the odd-indexed
            // bytes in evenSum. Only their sum and absolute difference are used, so the naming
            // does not change the result.
            int oddSum = Convert.ToInt32(Crc16.ComputeChecksum(evenLicenseStringBytes), CultureInfo.InvariantCulture);
            int evenSum = Convert.ToInt32(Crc16.ComputeChecksum(oddLicenseStringBytes), CultureInfo.InvariantCulture);


            string leftPart = (oddSum + evenSum).ToString(CultureInfo.InvariantCulture);

            string rightPart = Math.Abs(oddSum - evenSum).ToString(CultureInfo.InvariantCulture);
            // The expected control number is the decimal sum followed by the decimal difference,
            // padded or cut to 10 characters. For example, 40000 and 12345 give "52345" + "27655"
            // = "5234527655". ControlNumber is padded to 10 characters but not cut.
            string controlNumber = (leftPart + rightPart).PadRight(controlNumberLength).Substring(0, controlNumberLength);
            return (controlNumber == ControlNumber.PadRight(controlNumberLength));
        }

        /// <summary>
        /// Converts a C# string (or any Windows-1252 text) into cp437 (MS-DOS Latin US).
        /// </summary>
        /// <param name="windowsBytes">The byte array for the text target.</param>
        /// <returns></returns>
        private static byte[] CpConvertToDos(byte[] windowsBytes)
        {
            Encoding winCoding = Encoding.GetEncoding(1252);
            Encoding dosCoding = Encoding.GetEncoding(437);
            byte[] dosBytes = Encoding.Convert(winCoding, dosCoding, windowsBytes);
            return dosBytes;
        }
        /// <summary>
        /// Replaces the nth (1-based) literal match of find, which is regex-escaped. An n below 1,
        /// or fewer matches than n, returns the string unchanged. For example, ("A B C", " ", "  ",
        /// 2) gives "A B  C".
        /// </summary>
        internal static string ReplaceNthOccurance(string obj, string find, string replace, int nthOccurance)
        {
            if (nthOccurance > 0)
            {
                var matchCollection = System.Text.RegularExpressions.Regex.Matches(obj, System.Text.RegularExpressions.Regex.Escape(find));
                if (matchCollection.Count >= nthOccurance)
                {
                    var match = matchCollection[nthOccurance - 1];
                    return obj.Remove(match.Index, match.Length).Insert(match.Index, replace);
                }
            }
            return obj;
        }
    }
}
