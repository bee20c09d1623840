/*
 * Converts X509 certificates between objects, a line-based text block, and files holding either
 * PFX bytes or that text block. Text output wraps a Base64 PFX export in start and end marker
 * lines with commented subject and thumbprint lines. Text input drops the marker and comment lines
 * and Base64-decodes the rest. File loading checks the first bytes of the stream, restores its
 * position, then sends it to the PFX or text loader, and both end in CreateCertificateFromRawData.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DraneTia.CytaDor.SystemUtilities
{
	public static class CertificateData
	{
		public static X509Certificate2 FromText(string certificateText)
        {
            return FromText(certificateText, null);
        }

		public static X509Certificate2 FromText(string certificateText, string password)
		{
			// Whitespace-only text passes this check and reaches decoding as an empty string.
			if (string.IsNullOrEmpty(certificateText))
			{
				throw new InvalidCertificateDataException("No certificate data.");
			}
			try
			{
				byte[] rawData = GetCertificateDataFromTextBlock(certificateText);
				X509Certificate2 x509Certificate2 = CreateCertificateFromRawData(rawData, password);
				return x509Certificate2;
			}
			catch (CryptographicException ex)
			{
				// Only cryptographic errors from building the certificate are wrapped; a malformed
				// Base64 body escapes as the FormatException from Convert.FromBase64String.
				throw new InvalidCertificateDataException("Certificate is invalid.", ex);
			}
		}

		public static string ToText(X509Certificate2 certificate)
        {
            return ToText(certificate, null);
        }

		public static string ToText(X509Certificate2 certificate, string password)
		{
			if (certificate == null) throw new ArgumentNullException("certificate");

			// The export is PFX, so the password given here must be passed to FromText to read the
			// block back; InsertLineBreaks splits the Base64 into lines of 76 characters.
			string data = Convert.ToBase64String(GetRawCertificateData(certificate, password), Base64FormattingOptions.InsertLineBreaks);
			// Each line ends in CRLF; the subject and thumbprint lines start with the comment
			// prefix, so reading skips them and they serve only as information.
			return _certificateBlockStart + _newLine
				+ _comment + "Subject name: " + certificate.SubjectName.Name + _newLine
				+ _comment + "Thumbprint: " + certificate.Thumbprint + _newLine
				+ data + _newLine
				+ _certificateBlockEnd + _newLine;
		}

		public static X509Certificate2 FromFile(string path)
        {
            return FromFile(path, null);
        }

		public static X509Certificate2 FromFile(string path, string password)
		{
			if (path == null) throw new ArgumentNullException("path");

			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				return FromFile(stream, password);
			}
		}

		public static X509Certificate2 FromFile(Stream stream)
        {
            return FromFile(stream, null);
        }

		/// <summary>
		/// The stream must be seekable: type detection sets Position, and the PFX loader sizes its
		/// buffer from Length.
		/// </summary>
		public static X509Certificate2 FromFile(Stream stream, string password)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			switch (DetermineCertificateFileType(stream))
			{
				case CertificateType.PfxData:
					return LoadPfxFromStream(stream, password);
				case CertificateType.Text:
					return LoadTextCertificateFromStream(stream, password);
				default:
					throw new NotSupportedException();
			}
		}

		private static X509Certificate2 CreateCertificateFromRawData(byte[] rawData, string password)
		{
			// Exportable lets a certificate loaded here be exported again, which ToText needs
			// because it exports as PFX.
			X509Certificate2 certificate = new X509Certificate2(rawData, password, X509KeyStorageFlags.Exportable);
			
			// IssuerName is used to test whether raw data was valid certificate data as certificate cannot be created without it.
			_ = certificate.IssuerName;

			return certificate;
		}

		private static X509Certificate2 LoadPfxFromStream(Stream stream, string password)
		{
			// The buffer is sized by Length, so the stream is expected to be at position zero;
			// ReadExactly throws EndOfStreamException if fewer bytes remain.
			var data = new byte[stream.Length];
			
			stream.ReadExactly(data);

			var certificate = CreateCertificateFromRawData(data, password);

			return certificate;
		}

		private static X509Certificate2 LoadTextCertificateFromStream(Stream stream, string password)
		{
			// Disposing the reader also closes the underlying stream.
			using (StreamReader reader = new StreamReader(stream))
			{
				X509Certificate2 certificate = FromText(reader.ReadToEnd(), password);
				return certificate;
			}
		}

		private static byte[] GetRawCertificateData(X509Certificate2 certificate, string password)
		{
			return certificate.Export(X509ContentType.Pfx, password);
		}

		private static byte[] GetCertificateDataFromTextBlock(string certificateText)
		{
			return Convert.FromBase64String(GetInnerTextFromTextBlock(certificateText));
		}

		/// <summary>
		/// Keeps every trimmed line not starting with "-- " and rejoins them with newlines, which
		/// FromBase64String accepts as whitespace; lines after the end marker are ignored. Example:
		/// start marker, two comment lines, "MIIK" and "AbCd", end marker gives "MIIK", newline,
		/// "AbCd". Text that began with the start marker must reach the end marker or it throws;
		/// text without it is read to the end.
		/// </summary>
		private static string GetInnerTextFromTextBlock(string certificateText)
		{
			certificateText = certificateText.Trim();
			CertificateTextType textType = GetCertificateTextType(certificateText);
			StringBuilder data = new StringBuilder();
			using (StringReader reader = new StringReader(certificateText))
			{
				bool hasLines = true;
				while (hasLines)
				{
					string line = reader.ReadLine();
					if (line == null)
					{
						switch (textType)
						{
							case CertificateTextType.Base64WithMetaData:
								throw new InvalidCertificateDataException(string.Format(CultureInfo.CurrentCulture, "Certificate text block must end with '{0}'.", _certificateBlockEnd));
							case CertificateTextType.Base64Only:
								hasLines = false;
								break;
							default:
								throw new ArgumentNullException(string.Format(CultureInfo.CurrentCulture, "Unknown certirficate text type '{0}'", textType));
						}
					}
					else
					{
						line = line.Trim();
						if (!IsCommentLine(line))
						{
							if (data.Length > 0)
							{
								data.AppendLine();
							}
							data.Append(line);
						}
						else
						{
							// The end marker itself starts with the comment prefix, so it can only
							// be recognised inside this branch.
							if (line.Trim().Equals(_certificateBlockEnd, StringComparison.Ordinal))
							{
								hasLines = false;
							}
						}
					}
				}
			}

			return data.ToString();
		}

		private static CertificateTextType GetCertificateTextType(string certificateText)
		{
			// The start marker is matched ignoring case, while the end marker check is
			// case-sensitive.
			if (certificateText.StartsWith(_certificateBlockStart, StringComparison.OrdinalIgnoreCase))
			{
				return CertificateTextType.Base64WithMetaData;
			}
			else
			{
				return CertificateTextType.Base64Only;
			}
		}

		private static bool IsCommentLine(string line)
		{
			return line.StartsWith(_comment, StringComparison.Ordinal);
		}

		/// <summary>
		/// Reads up to 40 bytes from position zero as ASCII; a leading "-- " means text, and
		/// anything else, including an empty stream, is PFX, so bare Base64 files without a marker
		/// take the PFX path. The finally block restores the caller's position even when reading
		/// throws.
		/// </summary>
		private static CertificateType DetermineCertificateFileType(Stream stream)
		{
			long originalPosition = stream.Position;
			try
			{
				stream.Position = 0;
				byte[] pfxData = new byte[40];
				int read = stream.Read(pfxData, 0, pfxData.Length);
				var data = Encoding.ASCII.GetString(pfxData, 0, read).Trim();
				if (data.StartsWith(_comment, StringComparison.Ordinal)) return CertificateType.Text;
				return CertificateType.PfxData;
			}
			finally
			{
				stream.Position = originalPosition;

			}
		}

		private const string _newLine = "\r\n";
		/// <summary>
		/// Shared prefix of both markers and the metadata lines, which is how the parser and the
		/// file-type check tell them from Base64.
		/// </summary>
		private const string _comment = "-- ";
		private const string _certificateBlockStart = "-- start X509 certificate --";
		private const string _certificateBlockEnd = "-- end X509 certificate --";

		/// <summary>
		/// WithMetaData requires the end marker; Base64Only reads to the end of the text.
		/// </summary>
		private enum CertificateTextType
		{
			Base64WithMetaData,
			Base64Only
		};

		private enum CertificateType
		{
			PfxData,
			Text
		};
	}
}
