/*
 * Wraps CertificateData so that failures come back as ErrorData instead of exceptions, putting
 * loaded certificates into a caller-supplied ArrayList and returning text through a ref parameter.
 * Argument checks run before each try block, so bad arguments still throw. The WithPassword
 * variants forward the password and the others pass none.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace DraneTia.CytaDor.SystemUtilities
{
	public sealed class CytaDorCertificateData
	{
		public ErrorData FromText(string certificateText, ArrayList certificates)
		{
			if (certificateText == null) throw new ArgumentNullException("certificateText");
			if (certificates == null) throw new ArgumentNullException("certificates");

			try
			{
				// Text that fails to parse arrives as InvalidCertificateDataException, an
				// ArgumentException, so ErrorData reports it as Unknown rather than
				// CertificateError.
				certificates.Add(CertificateData.FromText(certificateText));
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				return ErrorData.Create(ex);
			}
		}

		public ErrorData FromTextWithPassword(string certificateText, string password, ArrayList certificates)
		{
			if (certificateText == null) throw new ArgumentNullException("certificateText");
			if (certificates == null) throw new ArgumentNullException("certificates");

			try
			{
				certificates.Add(CertificateData.FromText(certificateText, password));
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				return ErrorData.Create(ex);
			}
		}

		public ErrorData ToText(X509Certificate2 certificate, ref string certificateText)
		{
			if (certificate == null) throw new ArgumentNullException("certificate");

			try
			{
				certificateText = CertificateData.ToText(certificate);
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				// Cleared on failure so the caller does not keep a value from an earlier call.
				certificateText = null;
				return ErrorData.Create(ex);
			}
		}

		public ErrorData ToTextWithPassword(X509Certificate2 certificate, string password, ref string certificateText)
		{
			if (certificate == null) throw new ArgumentNullException("certificate");

			try
			{
				certificateText = CertificateData.ToText(certificate, password);
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				certificateText = null;
				return ErrorData.Create(ex);
			}
		}

		public ErrorData FromFile(string path, ArrayList certificates)
		{
			// An empty path throws here; a missing file is returned as ErrorData from the
			// FileNotFoundException.
			if (string.IsNullOrEmpty(path)) throw new ArgumentException("A path must be given.");
			if (certificates == null) throw new ArgumentNullException("certificates");

			try
			{
				certificates.Add(CertificateData.FromFile(path));
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				return ErrorData.Create(ex);
			}
		}

		public ErrorData FromFileWithPassword(string path, string password, ArrayList certificates)
		{
			if (string.IsNullOrEmpty(path)) throw new ArgumentException("A path must be given.");
			if (certificates == null) throw new ArgumentNullException("certificates");

			try
			{
				certificates.Add(CertificateData.FromFile(path, password));
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				return ErrorData.Create(ex);
			}
		}
	}
}
