using Microsoft.Win32.SafeHandles;

using System;
using System.Globalization;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;

using DateTime = System.DateTime;

namespace DraneTia.Shared.Communication;

/// <summary>
/// This class provides helper method for creating self-signed RSA certificates.
/// </summary>
public sealed class CertificateGenerator : IDisposable
{
  /// <summary>
  /// Cleared by Dispose, so Generate must not be called after Dispose.
  /// </summary>
  private CryptContext? _context;
  /// <summary>
  /// Serializes Generate, because every call regenerates the key pair in the one shared key
  /// container that the new certificate then refers to.
  /// </summary>
  private readonly object _generatorLock = new();

  /// <summary>
  /// Initializes a new instance of the CertificateGenerator class.
  /// </summary>
  public CertificateGenerator()
  {
    _context = new CryptContext();
  }

  /// <summary>
  /// Generates a self-signed certificate.
  /// </summary>
  /// <param name="subjectName">Certificate subject.</param>
  /// <param name="validFrom">Valid from time.</param>
  /// <param name="validTo">Valid to time.</param>
  /// <returns>Self-signed certificate.</returns>
  /// <exception cref="ArgumentNullException"><paramref name="subjectName"/> is <b>null</b>.</exception>
  [SecurityCritical]
  public X509Certificate2 Generate(X500DistinguishedName subjectName, DateTime validFrom, DateTime validTo)
  {
    ArgumentNullException.ThrowIfNull(subjectName);

    lock (_generatorLock)
    {
      // Generates a fresh 2048-bit key pair before every certificate. It must be exportable
      // because the certificate is exported below together with its private key.
      _context!.GenerateKeyExchangeKey(true, 2048);

      byte[] der = subjectName.RawData;
      // Pinned so the native call can read the DER bytes through a raw pointer; the pin is
      // released right after the call.
      GCHandle derHandle = GCHandle.Alloc(der, GCHandleType.Pinned);
      NativeMethods.CRYPTOAPI_BLOB encodedSubjectName = new()
      {
        DataLength = (uint)der.Length,
        Data = derHandle.AddrOfPinnedObject()
      };

      NativeMethods.CRYPT_KEY_PROV_INFO keyProviderInformation = new()
      {
        ContainerName = _context.ContainerName,
        ProviderName = _context.ProviderName,
        ProviderType = (uint)_context.ProviderType,
        KeySpec = (uint)1
      };

      if (_context.UseMachineKeySet)
      {
        keyProviderInformation.Flags = 32;
      }

      NativeMethods.CRYPT_ALGORITHM_IDENTIFIER signatureAlgorithm = new()
      {
        pszObjId = "1.2.840.113549.1.1.11"
      };
      // The native call takes the algorithm identifier by pointer, so the struct is first copied
      // into an unmanaged block.
      IntPtr pSignatureAlgorithm = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.CRYPT_ALGORITHM_IDENTIFIER)));
      Marshal.StructureToPtr(signatureAlgorithm, pSignatureAlgorithm, false);

      // Both validity times are sent as UTC SYSTEMTIME values; see ToSystemTimeUtc for how
      // DateTime kinds are handled.
      IntPtr certificate = NativeMethods.CertCreateSelfSignCertificate(_context.Handle, encodedSubjectName, 0, keyProviderInformation, pSignatureAlgorithm, Win32.ToSystemTimeUtc(validFrom), Win32.ToSystemTimeUtc(validTo), IntPtr.Zero);
      derHandle.Free();
      if (certificate == IntPtr.Zero)
      {
        Win32.ThrowOnError();
      }

      // Import the certificate with the private key.
      byte[] pfx = new X509Certificate2(certificate).Export(X509ContentType.Pfx, (string?)null);
      // The PFX round trip gives a certificate that carries its private key. The storage flags
      // follow the key set that CryptContext ended up using, so a machine container is imported
      // into the machine key set.
      X509KeyStorageFlags flags = X509KeyStorageFlags.Exportable;
      if (_context.UseMachineKeySet)
      {
        flags |= X509KeyStorageFlags.MachineKeySet;
      }
      X509Certificate2 exportCert = new(pfx, (string?)null, flags);

      // Release resources.
      try
      {
        // An access error while freeing the native context is swallowed, so the certificate
        // already built is still returned.
        if (!NativeMethods.CertFreeCertificateContext(certificate))
        {
          Win32.ThrowOnError();
        }
      }
      catch (UnauthorizedAccessException)
      {
      }
      return exportCert;
    }
  }

  /// <summary>
  /// Disposes unmanaged recourses allocated by certificate generator class.
  /// </summary>
  public void Dispose()
  {
    // A second call does nothing because the field is cleared.
    if (_context is not null)
    {
      _context.Dispose();
    }
    _context = null;
  }
}

/// <summary>
/// Represent cryptographic context.
/// </summary>
internal sealed class CryptContext : IDisposable
{
  /// <summary>
  /// A new GUID per instance ("N" format, 32 hex digits), so every context owns a separate key
  /// container, which Dispose deletes.
  /// </summary>
  private readonly string _containerName;
  private const ProviderType PROVIDER_TYPE = ProviderType.DefaultRsaProvider;
  private const string? PROVIDER_NAME = null;

  /// <summary>
  /// Initializes a new instance of the CryptContext class using machine key set and default provider.
  /// </summary>
  [SecurityCritical]
  public CryptContext()
  {
    _containerName = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
    IntPtr handle;
    // The machine key set is tried first. Access denied falls back to the per-user key set, and
    // UseMachineKeySet records the choice so that Generate and Dispose pass matching flags.
    try
    {
      if (!NativeMethods.CryptAcquireContext(out handle, _containerName, null, (uint)PROVIDER_TYPE, NativeMethods.CRYPT_NEWKEYSET | NativeMethods.CRYPT_MACHINE_KEYSET))
      {
        Win32.ThrowOnError();
      }
      UseMachineKeySet = true;
      Handle = handle;
    }
    catch (UnauthorizedAccessException) // try user key set
    {
      if (!NativeMethods.CryptAcquireContext(out handle, _containerName, null, (uint)PROVIDER_TYPE, NativeMethods.CRYPT_NEWKEYSET))
      {
        Win32.ThrowOnError();
      }
      UseMachineKeySet = false;
      Handle = handle;
    }
  }

  /// <summary>
  /// Gets a value indicating whether cryptographic context use machine key set.
  /// </summary>
  public bool UseMachineKeySet { get; private set; }

  /// <summary>
  /// Gets cryptographic context handle.
  /// </summary>
  public IntPtr Handle { get; private set; }

  /// <summary>
  /// Gets the key container name.
  /// </summary>
  public string? ContainerName
  {
    get { return _containerName; }
  }

  /// <summary>
  /// Gets a provider name. If the value is <b>null</b> - default provider is used.
  /// </summary>
  public string? ProviderName
  {
    get { return PROVIDER_NAME; }
  }

  /// <summary>
  /// Gets a provider type.
  /// </summary>
  public ProviderType ProviderType
  {
    get { return PROVIDER_TYPE; }
  }

  /// <summary>
  /// Generates a new RSA key pair of the given size and adds it to the <see cref="CryptContext" />.
  /// </summary>
  /// <param name="exportable">Indicates whether the key can be exported.</param>
  /// <param name="keySize">The key size in bits.</param>
  [SecurityCritical]
  public void GenerateKeyExchangeKey(bool exportable, int keySize)
  {
    // CryptGenKey takes the key length in the upper 16 bits of the flags: 2048 << 16 = 0x08000000,
    // with option bits such as CRYPT_EXPORTABLE in the lower half.
    uint flags = (uint)(keySize << 16);
    if (exportable)
    {
      flags |= NativeMethods.CRYPT_EXPORTABLE;
    }
    IntPtr keyHandle;
    // Only the key handle is released below; the key pair stays in the container for
    // CertCreateSelfSignCertificate.
    if (!NativeMethods.CryptGenKey(Handle, NativeMethods.AT_KEYEXCHANGE, flags, out keyHandle))
    {
      Win32.ThrowOnError();
    }

    // Release resources.
    if (!NativeMethods.CryptDestroyKey(keyHandle))
    {
      Win32.ThrowOnError();
    }
  }

  /// <summary>
  /// Disposes unmanaged resources.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Destructor.
  /// </summary>
  ~CryptContext()
  {
    Dispose(false);
  }

  /// <summary>
  /// Disposes unmanaged resources.
  /// </summary>
  /// <param name="disposing">Indicates whether call to dispose was made explicitly.</param>
  [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
  private void Dispose(bool disposing)
  {
    if (Handle != IntPtr.Zero)
    {
      try
      { // Release cryptographic context.
        if (!NativeMethods.CryptReleaseContext(Handle, 0))
        {
          if (disposing) // Do not throw an exception if destructor is called. In this case the call to native method CryptReleaseContext seems to cause an NullReferenceException because Win32 handle might already been destroyed in the managed part.
          {
            try
            {
              Win32.ThrowOnError();
            }
            catch (UnauthorizedAccessException)
            {
            }
          }
        }
      }
      finally
      { //Delete the key container.
        // To delete the container it is acquired again with CRYPT_DELETEKEYSET and the same
        // machine or user flag it was created with. This runs in finally so deletion is still
        // tried when releasing the handle throws.
        uint flags = NativeMethods.CRYPT_DELETEKEYSET;
        if (UseMachineKeySet)
        {
          flags |= NativeMethods.CRYPT_MACHINE_KEYSET;
        }
        if (!NativeMethods.CryptAcquireContext(out IntPtr handle, _containerName, null, (uint)PROVIDER_TYPE, flags))
        {
          if (disposing) // Do not throw an exception if destructor is called. In this case the call to native method CryptAcquireContext seems to cause an AccessViolationException because Win32 handle might already been destroyed in the managed part.
          {
            try
            {
              Win32.ThrowOnError();
            }
            catch (UnauthorizedAccessException)
            {
            }
          }
        }
      }
    }
  }
}

/// <summary>
/// Helper methods.
/// </summary>
[SecurityCritical]
internal static class Win32
{
  /// <summary>
  /// Throws an exception if the last error is not equal to zero.
  /// </summary>
  public static void ThrowOnError()
  {
    // With a last error of 0 nothing is thrown, and the caller carries on after a failed call.
    if (Marshal.GetLastWin32Error() != 0)
    {
      Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
    }
  }

  /// <summary>
  /// Converts .NET <see cref="DateTime"/> to the native <see cref="NativeMethods.SYSTEMTIME"/>.
  /// </summary>
  /// <param name="dateTime">Time to convert.</param>
  /// <returns><see cref="NativeMethods.SYSTEMTIME"/> with UTC time.</returns>
  public static NativeMethods.SYSTEMTIME ToSystemTimeUtc(DateTime dateTime)
  {
    // ToFileTimeUtc converts Local times to UTC and takes Unspecified times as already UTC. Times
    // before the file-time epoch throw ArgumentOutOfRangeException.
    long ft = dateTime.ToFileTimeUtc();
    NativeMethods.SYSTEMTIME systemTime = new();
    if (!NativeMethods.FileTimeToSystemTime(ref ft, systemTime))
    {
      ThrowOnError();
    }
    return systemTime;
  }
}
