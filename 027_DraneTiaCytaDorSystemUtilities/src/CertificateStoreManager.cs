/*
 * Reads the Personal store of the current user or the local machine and hands results back through
 * a caller-supplied ArrayList, returning ErrorData instead of throwing for store failures. Both
 * lookups open the store with OpenExistingOnly and close it in finally, and both keep only
 * certificates that pass IsValidClientCertificate. Subject listing adds subject strings; lookup by
 * name adds at most one certificate.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace DraneTia.CytaDor.SystemUtilities
{
	public sealed class CertificateStoreManager
	{
		/// <summary>
		/// Returns subject strings rather than certificates, and repeated subjects are kept.
		/// </summary>
		private static ArrayList GetCertificates(StoreLocation storeLocation)
		{
			X509Store store = null;

			try
			{
				store = new X509Store(StoreName.My, storeLocation);
				store.Open(OpenFlags.OpenExistingOnly);
				var resultCollection = new ArrayList();
				foreach (X509Certificate2 x509 in store.Certificates)
				{
					if (IsValidClientCertificate(x509))
					{
						resultCollection.Add(x509.Subject);
					}
				}
				return resultCollection;
			}
			finally
			{
				if (store != null)
				{
					store.Close();
					store = null;
				}
			}
		}

		/// <summary>
		/// Null arguments throw instead of returning ErrorData. No match leaves the list unchanged
		/// and still returns NoError, so callers detect not-found from the list count.
		/// </summary>
		public ErrorData LoadCertificateFromStore(string subjectName, CertificateStoreType storeType, ArrayList certificates)
		{
			if (certificates == null) throw new ArgumentNullException("certificates");
			if (subjectName == null) throw new ArgumentNullException("subjectName");

			try
			{
				var cert = FindCertificate(GetStoreLocationType(storeType), subjectName);
				if (cert != null) certificates.Add(cert);
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				var errorData = ErrorData.Create(ex);
				return errorData;
			}
		}

		public ErrorData LoadCertificateSubjectsFromStore(CertificateStoreType storeType, ArrayList certificates)
		{
			if (certificates == null) throw new ArgumentNullException("certificates");

			try
			{
				certificates.AddRange(GetCertificates(GetStoreLocationType(storeType)));
				return ErrorData.NoError;
			}
			catch (Exception ex)
			{
				return ErrorData.Create(ex);
			}
		}

		private static StoreLocation GetStoreLocationType(CertificateStoreType storeType)
		{
			switch (storeType)
			{
				case CertificateStoreType.CurrentUser:
					return StoreLocation.CurrentUser;
				case CertificateStoreType.LocalMachine:
					return StoreLocation.LocalMachine;
				default:
					throw new InvalidOperationException("Unknown Store Location Type");
			}
		}

		private static X509Certificate2 FindCertificate(StoreLocation storeLocation, string subjectName)
		{
			X509Store store = null;
			try
			{
				store = new X509Store(StoreName.My, storeLocation);
				store.Open(OpenFlags.OpenExistingOnly);
				// Matches the full subject distinguished name; validOnly false skips chain
				// validation, leaving only the date and private-key test below, and the first
				// valid match in store order wins.
				X509Certificate2Collection collection = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, subjectName, false);
				foreach (X509Certificate2 x509 in collection)
				{
					if (IsValidClientCertificate(x509))
					{
						return x509;
					}
				}
				return null;
			}
			finally
			{
				if (store != null)
				{
					store.Close();
					store = null;
				}
			}
		}

		private static bool IsValidClientCertificate(X509Certificate2 x509)
		{
			// A certificate counts only inside its validity period by local time and only with a
			// private key.
			if (x509.NotBefore > DateTime.Now) return false;
			if (x509.NotAfter < DateTime.Now) return false;
			if (!x509.HasPrivateKey) return false;
			return true;
		}
	}
}
