using System.Runtime.InteropServices;

namespace DraneTiaSetupUI
{
    internal static class NativeMethods
    {
        /// <summary>True for UNC paths and paths on mapped network drives (shlwapi, Windows only).</summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool PathIsNetworkPath(string path);
    }
}
