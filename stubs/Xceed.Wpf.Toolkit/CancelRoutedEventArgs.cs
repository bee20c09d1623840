// Stand-in for Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs (Xceed Extended WPF Toolkit, not served here):
// routed event arguments whose handler can cancel the wizard's own navigation.
using System.Windows;

namespace Xceed.Wpf.Toolkit.Core
{
    public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);

    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public CancelRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent)
        {
        }

        public bool Cancel { get; set; }
    }
}
