// Stand-in for WixWPF.WPFBootstrapperEventArgs<T> (third-party WixWPF library, not on NuGet): wraps the
// Burn engine's event arguments handed to the window.
using System;

namespace WixWPF
{
    public class WPFBootstrapperEventArgs<T> : EventArgs
    {
        public WPFBootstrapperEventArgs(T arguments)
        {
            Arguments = arguments;
        }

        public T Arguments { get; private set; }

        public bool Cancel { get; set; }
    }
}
