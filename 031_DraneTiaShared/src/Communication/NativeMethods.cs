using System;
using System.Runtime.InteropServices;

namespace DraneTia.Shared.Communication;

/// <summary>
/// Win32 CryptoAPI declarations used by <see cref="CertificateGenerator"/> (Windows only).
/// </summary>
internal static class NativeMethods
{
  public const uint CRYPT_NEWKEYSET = Win32Constants.CRYPT_NEWKEYSET;
  public const uint CRYPT_DELETEKEYSET = Win32Constants.CRYPT_DELETE_KEYSET;
  public const uint CRYPT_MACHINE_KEYSET = Win32Constants.CRYPT_MACHINE_KEYSET;
  public const uint CRYPT_EXPORTABLE = Win32Constants.CRYPT_EXPORTABLE;
  public const uint AT_KEYEXCHANGE = Win32Constants.AT_KEYEXCHANGE;

  /// <summary>
  /// Declared as a class so it marshals by reference. The field order must match the Win32
  /// SYSTEMTIME: eight 16-bit fields, with DayOfWeek between Month and Day.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public class SYSTEMTIME
  {
    public ushort Year;
    public ushort Month;
    public ushort DayOfWeek;
    public ushort Day;
    public ushort Hour;
    public ushort Minute;
    public ushort Second;
    public ushort Milliseconds;
  }

  /// <summary>
  /// Data points to unmanaged memory of DataLength bytes, which must stay valid until the native
  /// call that receives the blob returns.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public class CRYPTOAPI_BLOB
  {
    public uint DataLength;
    public IntPtr Data;
  }

  /// <summary>
  /// CharSet.Unicode marshals ContainerName and ProviderName as UTF-16 strings, which the
  /// wide-character CryptoAPI structures expect.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public class CRYPT_KEY_PROV_INFO
  {
    public string ContainerName;
    public string ProviderName;
    public uint ProviderType;
    public uint Flags;
    public uint ProviderParameterCount;
    public IntPtr ProviderParameters;
    public uint KeySpec;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct CRYPT_ALGORITHM_IDENTIFIER
  {
    /// <summary>
    /// The object identifier is an ANSI string (LPStr), unlike the Unicode strings in the other
    /// structures.
    /// </summary>
    [MarshalAs(UnmanagedType.LPStr)]
    public string pszObjId;
    public uint ParametersLength;
    public IntPtr Parameters;
  }

  /// <summary>
  /// EntryPoint names the W variant explicitly, so container and provider names go as UTF-16.
  /// </summary>
  [DllImport("advapi32.dll", EntryPoint = "CryptAcquireContextW", CharSet = CharSet.Unicode, SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool CryptAcquireContext(out IntPtr providerContext, string container, string provider, uint providerType, uint flags);

  [DllImport("advapi32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool CryptReleaseContext(IntPtr providerContext, uint flags);

  [DllImport("advapi32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool CryptGenKey(IntPtr providerContext, uint algorithmId, uint flags, out IntPtr key);

  [DllImport("advapi32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool CryptDestroyKey(IntPtr key);

  /// <summary>
  /// Returns a certificate context handle, or IntPtr.Zero on failure; each non-zero handle must be
  /// freed with CertFreeCertificateContext.
  /// </summary>
  [DllImport("crypt32.dll", SetLastError = true)]
  public static extern IntPtr CertCreateSelfSignCertificate(IntPtr providerContext, [In] CRYPTOAPI_BLOB subjectIssuerBlob, uint flags, [In] CRYPT_KEY_PROV_INFO keyProviderInformation, IntPtr signatureAlgorithm, [In] SYSTEMTIME startTime, [In] SYSTEMTIME endTime, IntPtr extensions);

  [DllImport("crypt32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool CertFreeCertificateContext(IntPtr certificateContext);

  /// <summary>
  /// fileTime is a 64-bit FILETIME passed by reference; systemTime is filled in place through
  /// [Out].
  /// </summary>
  [DllImport("kernel32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  public static extern bool FileTimeToSystemTime(ref long fileTime, [Out] SYSTEMTIME systemTime);
}
