// Stand-in for the host program's (Visual FoxPro) window that 002's viewer is parented into and
// reports to with window messages (a host these machines lack): a plain form that keeps every
// message in the host's range (WM_USER + 100 and up) that it receives.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Stubs.HostWindow
{
    public sealed class HostWindow : Form
    {
        private const int FirstHostMessage = 0x0400 + 100;

        public HostWindow()
        {
            Text = "Host";
            Width = 900;
            Height = 600;
        }

        /// <summary>The host messages received, oldest first: message id, wParam, lParam.</summary>
        public List<(int Msg, int WParam, int LParam)> Received { get; } = new List<(int, int, int)>();

        protected override void WndProc(ref Message m)
        {
            if (m.Msg >= FirstHostMessage)
                Received.Add((m.Msg, m.WParam.ToInt32(), m.LParam.ToInt32()));
            base.WndProc(ref m);
        }
    }
}
