/*
 * Checks that an XML string carries one valid enveloped signature over the whole document, made
 * with the given certificate's key. Null or empty input and a null certificate throw; malformed
 * XML, signature processing errors and any signature count or reference shape other than the
 * expected one yield false instead.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace DraneTia.CytaDor.SystemUtilities
{
	public static class XmlSignatureVerifier
	{
		public static bool VerifyXml(string xmlSource, X509Certificate2 certificate)
		{
			if (string.IsNullOrEmpty(xmlSource))
			{
				throw new ArgumentNullException(nameof(xmlSource));
			}
			if (certificate == null)
			{
				throw new ArgumentNullException(nameof(certificate));
			}

			try
			{
				// Whitespace must be kept exactly as received, because the signed digest covers it
				// and normalising it would make valid signatures fail.
				var xmlDoc = new XmlDocument { PreserveWhitespace = true };
				xmlDoc.LoadXml(xmlSource);
				// Accept only a single whole-document enveloped signature.
				XmlNodeList signatures = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
				if (signatures.Count != 1)
				{
					return false;
				}

				var signedXml = new SignedXml(xmlDoc);
				signedXml.LoadXml((XmlElement)signatures[0]!);
				if (!IsWholeDocumentEnvelopedSignature(signedXml))
				{
					return false;
				}

				// Only the signature is checked against the certificate's public key; the
				// certificate itself is not chain-validated here.
				return signedXml.CheckSignature(certificate, verifySignatureOnly: true);
			}
			catch (XmlException)
			{
				return false;
			}
			catch (CryptographicException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		// Requires one reference, empty URI (whole document), enveloped transform.
		private static bool IsWholeDocumentEnvelopedSignature(SignedXml signedXml)
		{
			if (signedXml.SignedInfo.References.Count != 1)
			{
				return false;
			}
			var reference = (Reference)signedXml.SignedInfo.References[0]!;
			if (!string.IsNullOrEmpty(reference.Uri))
			{
				return false;
			}
			TransformChain chain = reference.TransformChain;
			for (int i = 0; i < chain.Count; i++)
			{
				if (chain[i] is XmlDsigEnvelopedSignatureTransform)
				{
					return true;
				}
			}
			return false;
		}
	}
}
