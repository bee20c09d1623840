/*
 * Loads the core license from the XML file named by LicenseManager.LicenseSource. The license is
 * accepted only if its ValidationKey equals a hash of the rest of the license. Any failure, from a
 * missing file to a bad key, is logged and returned as null instead of an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Galbemex.Core.v2.Diagnostics.Log;
using Galbemex.Core.v2.IO;
using Galbemex.Core.v2.Text;

namespace Galbemex.Core.v2.License
{
	public class CoreLicenseReader : ILicenseReader
	{
		public CoreLicense PopulateLicense(LicenseManager licenseManager)
		{
			try
			{
				//************** Läsa in core-Licensfilen *******************************************
				var xmlSerializer = new XmlSerializer(typeof(CoreLicense));

				// Prohibit makes any DTD in the file throw during reading, and that exception
				// lands in the catch below.
				var settings = new XmlReaderSettings
				{
					DtdProcessing = DtdProcessing.Prohibit,
					ValidationType = ValidationType.DTD
				};

				var licenseReader = XmlReader.Create(licenseManager.LicenseSource, settings);

				var coreLicense = (CoreLicense)xmlSerializer.Deserialize(licenseReader);

				var result = CheckFileIntegrity(coreLicense);
				if (result)
				{
					return coreLicense;
				}

				string error = string.Format("InvalidLicenseFile. Failed validation: {0}", licenseManager.LicenseSource);
				Debug.Print(error);
				Logger logger = LogManager.GetLogger();
				logger.Error(error);
			}
			catch (Exception e)
			{
				string error = string.Format("Error reading license file: {0} Error={1}", licenseManager.LicenseSource, e.Message);
				Debug.Print(error);
				Logger logger = LogManager.GetLogger();
				logger.Error(error);
			}


			return null;
		}

		/// <summary>
		/// The key is cleared before re-serializing because the stored hash was computed over the
		/// license without it. As a result, a license returned by PopulateLicense keeps
		/// ValidationKey null.
		/// </summary>
		private static bool CheckFileIntegrity(CoreLicense coreLicense)
		{
			//Kolla om vi har en nyckel, om inte så är filen dissad
			//Så kan vi testa att skapa hashen och jämföra med den vi fått
			if (string.IsNullOrEmpty(coreLicense.ValidationKey))
			{
				Debug.Print("Missing key in license file");
				return false;
			}
			string key = coreLicense.ValidationKey;
			coreLicense.ValidationKey = null;
			string licenseText = XmlConverter.ToString(coreLicense);

			string hashString = CreateHashString(licenseText);
			// The comparison is ordinal and case-sensitive, so a key written in lowercase hex
			// fails.
			if (key != hashString)
			{
				Debug.Print("License file key is invalid");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hashes the UTF-16 little-endian bytes of the text with SHA-1 and writes each of the 20
		/// hash bytes as two uppercase hex digits, giving a 40-character string.
		/// </summary>
		private static string CreateHashString(string textToHash)
		{
			byte[] hashValue;
			var encoder = new UnicodeEncoding();
			byte[] message = encoder.GetBytes(textToHash);
			var cSp = new SHA1Managed();
			hashValue = cSp.ComputeHash(message);
			var stringBuilder = new StringBuilder();
			foreach (byte x in hashValue)
			{
				stringBuilder.AppendFormat("{0:X2}", x);
			}
			string returnString = stringBuilder.ToString();
			return returnString;
		}

		/// <summary>
		/// An empty source falls back to a default file name under FilePath.ApplicationPath. Load
		/// errors are passed to ApplicationMonitor.DiscardException and are not rethrown.
		/// </summary>
		private static void LoadLicenseDocument(LicenseManager licenseManager, XmlDocument licenseDocument)
		{
			string licenseFilePath = licenseManager.LicenseSource;
			if (string.IsNullOrEmpty(licenseFilePath))
			{
				licenseFilePath = "DemoLicense.xml";
			}

			try
			{
				licenseDocument.Load(Path.Combine(FilePath.ApplicationPath, licenseFilePath));
			}
			catch (Exception e)
			{
				Debug.Print("Missing license file:" + licenseFilePath);
				ApplicationMonitor.DiscardException("Error reading licensefile" + licenseFilePath, e);
			}
		}


	}
}
