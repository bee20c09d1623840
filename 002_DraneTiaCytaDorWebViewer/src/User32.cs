using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace DraneTia.CytaDor.WebViewer
{
  /// <summary>
  /// The user32 calls the viewer talks to the host window with. On Windows they go to user32.
  /// Elsewhere (Mono's X11 WinForms has no user32) a plain stand-in delivers them to the window
  /// of this process that has the handle, through its WndProc; other handles get 0.
  /// </summary>
  internal static class User32
  {
    private static readonly bool _onWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

    private static readonly MethodInfo _wndProc =
      typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic );

    [DllImport( "user32.dll", EntryPoint = "SendMessageW" )]
    private static extern int NativeSendMessage( int hWnd, int msg, int wParam, int lParam );

    [DllImport( "user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode )]
    private static extern int NativeGetWindowText( IntPtr hWnd, StringBuilder text, int maxCount );

    [DllImport( "user32.dll", EntryPoint = "SetForegroundWindow" )]
    [return: MarshalAs( UnmanagedType.Bool )]
    private static extern bool NativeSetForegroundWindow( int hWnd );

    public static int SendMessage( int hWnd, int msg, int wParam, int lParam )
    {
      if( _onWindows )
        return NativeSendMessage( hWnd, msg, wParam, lParam );

      Control? control = Control.FromHandle( new IntPtr( hWnd ) );
      if( control == null )
        return 0;
      object[] args = { Message.Create( control.Handle, msg, new IntPtr( wParam ), new IntPtr( lParam ) ) };
      // SendMessage runs the window procedure on the window's own thread and waits for it.
      Action deliver = () => _wndProc.Invoke( control, args );
      if( control.InvokeRequired )
        control.Invoke( deliver );
      else
        deliver();
      return ( (Message)args[0] ).Result.ToInt32();
    }

    public static int GetWindowText( IntPtr hWnd, StringBuilder text, int maxCount )
    {
      if( _onWindows )
        return NativeGetWindowText( hWnd, text, maxCount );

      string title = Control.FromHandle( hWnd )?.Text ?? "";
      // Like user32: at most maxCount - 1 characters, room being kept for the terminating null.
      text.Append( title, 0, Math.Max( 0, Math.Min( title.Length, maxCount - 1 ) ) );
      return text.Length;
    }

    public static bool SetForegroundWindow( int hWnd )
    {
      if( _onWindows )
        return NativeSetForegroundWindow( hWnd );

      Form? form = Control.FromHandle( new IntPtr( hWnd ) )?.FindForm();
      form?.Activate();
      return form != null;
    }
  }
}
