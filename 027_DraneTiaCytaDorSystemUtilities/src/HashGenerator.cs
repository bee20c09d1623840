/*
 * Hashes a file's contents with MD5, SHA1 or SHA256 and returns the digest as uppercase hex
 * without separators.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class HashGenerator
	{
		public string GenerateHash(string filePath, HashType hashType)
		{
			if (string.IsNullOrEmpty(filePath)) throw new ArgumentException("filePath is required");

			try
			{
				using (var stream = File.OpenRead(filePath))
				{
					HashAlgorithm hashAlgorithm;
					switch (hashType)
					{
						case HashType.MD5:
							hashAlgorithm = MD5.Create();
							break;
						case HashType.SHA1:
							hashAlgorithm = SHA1.Create();
							break;
						case HashType.SHA256:
							hashAlgorithm = SHA256.Create();
							break;
						default:
							throw new InvalidOperationException("Unknown hashtype");
					}

					using (hashAlgorithm)
					{
						// For example, bytes 0A 1B become "0A-1B" from BitConverter and then
						// "0A1B".
						return BitConverter.ToString(hashAlgorithm.ComputeHash(stream)).Replace("-", string.Empty);
					}
				}
			}
			catch (IOException)
			{
				// I/O failures, including a missing file, return an empty string; an unknown hash
				// type or denied access still throws.
				return String.Empty;
			}
		}
	}
}
