using System;
using System.Runtime.InteropServices;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Sequential layout lines the fields up with the Win32 MSG that PeekMessage fills, and
    /// PointX/PointY take its point. Reordering or resizing a field garbles the result.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeMessage
    {
        public IntPtr Handle;
        public uint Message;
        public IntPtr WParam;
        public IntPtr LParam;
        public uint Time;
        public int PointX;
        public int PointY;
    }

    internal static class NativeMethods
    {
        /// <summary>
        /// user32 PeekMessage; where user32 is missing (not Windows) nothing is peeked and false
        /// is returned.
        /// </summary>
        public static bool PeekMessage(out NativeMessage message, IntPtr handle, uint filterMin, uint filterMax, uint flags)
        {
            try
            {
                // Calling through the wrapper turns a missing user32 or entry point into a false
                // return.
                return PeekMessageW(out message, handle, filterMin, filterMax, flags);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // The out parameter must be set on every path, so the message is zeroed.
                message = default;
                return false;
            }
        }

        /// <summary>
        /// The entry point is named explicitly as the wide-character variant.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessageW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PeekMessageW(out NativeMessage message, IntPtr handle, uint filterMin, uint filterMax, uint flags);
    }
}
