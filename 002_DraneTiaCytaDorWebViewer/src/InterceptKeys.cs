using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DraneTia.CytaDor.WebViewer
{
  /// <summary>
  /// A low-level keyboard hook (WH_KEYBOARD_LL) that forwards every key press to the host window
  /// (ParentHandle) as WM_KEYDOWN/WM_SYSKEYDOWN with the virtual key code, so the host's keys keep
  /// working while the browser has the focus. Global hooks exist on Windows only; elsewhere
  /// SetHook/UnHook only keep the state.
  /// </summary>
  internal static class InterceptKeys
  {
    private const int WH_KEYBOARD_LL = 13;
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_SYSKEYDOWN = 0x0104;

    private delegate IntPtr LowLevelKeyboardProc( int nCode, IntPtr wParam, IntPtr lParam );

    // Kept in a field so the delegate handed to Windows is never collected.
    private static readonly LowLevelKeyboardProc _proc = HookCallback;
    private static IntPtr _hookId = IntPtr.Zero;

    public static int ParentHandle { get; set; }

    /// <summary>True between SetHook and UnHook.</summary>
    public static bool Hooked { get; private set; }

    public static void SetHook()
    {
      // One hook at a time: a second SetHook keeps the first.
      if( Hooked )
        return;
      Hooked = true;
      if( Environment.OSVersion.Platform != PlatformID.Win32NT )
        return;
      using( Process process = Process.GetCurrentProcess() )
      using( ProcessModule module = process.MainModule )
      {
        _hookId = SetWindowsHookEx( WH_KEYBOARD_LL, _proc, GetModuleHandle( module.ModuleName ), 0 );
      }
    }

    public static void UnHook()
    {
      if( _hookId != IntPtr.Zero )
        UnhookWindowsHookEx( _hookId );
      _hookId = IntPtr.Zero;
      Hooked = false;
    }

    private static IntPtr HookCallback( int nCode, IntPtr wParam, IntPtr lParam )
    {
      int message = wParam.ToInt32();
      if( nCode >= 0 && ( message == WM_KEYDOWN || message == WM_SYSKEYDOWN ) )
      {
        // lParam points to a KBDLLHOOKSTRUCT, whose first field is the virtual key code.
        User32.SendMessage( ParentHandle, message, Marshal.ReadInt32( lParam ), 0 );
      }
      return CallNextHookEx( _hookId, nCode, wParam, lParam );
    }

    [DllImport( "user32.dll", SetLastError = true )]
    private static extern IntPtr SetWindowsHookEx( int idHook, LowLevelKeyboardProc lpfn, IntPtr hMod, uint dwThreadId );

    [DllImport( "user32.dll", SetLastError = true )]
    [return: MarshalAs( UnmanagedType.Bool )]
    private static extern bool UnhookWindowsHookEx( IntPtr hhk );

    [DllImport( "user32.dll" )]
    private static extern IntPtr CallNextHookEx( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam );

    [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
    private static extern IntPtr GetModuleHandle( string lpModuleName );
  }
}
