// Stand-in for Xceed.Wpf.Toolkit.Wizard, WizardPage and MessageBox (Xceed Extended WPF Toolkit, not served
// here): a wizard is an items control of pages with a current page; Next and Previous are raised for a
// handler to handle, and changing the page raises PageChanged. The wizard's own buttons are not rebuilt.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Xceed.Wpf.Toolkit.Core;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public enum WizardPageType
    {
        Exterior,
        Interior,
        Blank
    }

    public class WizardPage : ContentControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(WizardPage));
        public static readonly DependencyProperty PageTypeProperty = DependencyProperty.Register(nameof(PageType), typeof(WizardPageType), typeof(WizardPage), new PropertyMetadata(WizardPageType.Interior));
        public static readonly DependencyProperty CanSelectNextPageProperty = DependencyProperty.Register(nameof(CanSelectNextPage), typeof(bool), typeof(WizardPage), new PropertyMetadata(true));
        public static readonly DependencyProperty CanSelectPreviousPageProperty = DependencyProperty.Register(nameof(CanSelectPreviousPage), typeof(bool), typeof(WizardPage), new PropertyMetadata(true));
        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register(nameof(CanFinish), typeof(bool), typeof(WizardPage));

        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public WizardPageType PageType { get { return (WizardPageType)GetValue(PageTypeProperty); } set { SetValue(PageTypeProperty, value); } }
        public bool CanSelectNextPage { get { return (bool)GetValue(CanSelectNextPageProperty); } set { SetValue(CanSelectNextPageProperty, value); } }
        public bool CanSelectPreviousPage { get { return (bool)GetValue(CanSelectPreviousPageProperty); } set { SetValue(CanSelectPreviousPageProperty, value); } }
        public bool CanFinish { get { return (bool)GetValue(CanFinishProperty); } set { SetValue(CanFinishProperty, value); } }
    }

    public class Wizard : ItemsControl
    {
        public static readonly RoutedEvent NextEvent = EventManager.RegisterRoutedEvent(nameof(Next), RoutingStrategy.Bubble, typeof(CancelRoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent PreviousEvent = EventManager.RegisterRoutedEvent(nameof(Previous), RoutingStrategy.Bubble, typeof(CancelRoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent CancelEvent = EventManager.RegisterRoutedEvent(nameof(Cancel), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent FinishEvent = EventManager.RegisterRoutedEvent(nameof(Finish), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent PageChangedEvent = EventManager.RegisterRoutedEvent(nameof(PageChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));
        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register(nameof(CurrentPage), typeof(WizardPage), typeof(Wizard),
            new PropertyMetadata(null, (d, e) => ((Wizard)d).RaiseEvent(new RoutedEventArgs(PageChangedEvent))));
        public static readonly DependencyProperty FinishButtonVisibilityProperty = DependencyProperty.Register(nameof(FinishButtonVisibility), typeof(Visibility), typeof(Wizard), new PropertyMetadata(Visibility.Collapsed));

        public event CancelRoutedEventHandler Next { add { AddHandler(NextEvent, value); } remove { RemoveHandler(NextEvent, value); } }
        public event CancelRoutedEventHandler Previous { add { AddHandler(PreviousEvent, value); } remove { RemoveHandler(PreviousEvent, value); } }
        public event RoutedEventHandler Cancel { add { AddHandler(CancelEvent, value); } remove { RemoveHandler(CancelEvent, value); } }
        public event RoutedEventHandler Finish { add { AddHandler(FinishEvent, value); } remove { RemoveHandler(FinishEvent, value); } }
        public event RoutedEventHandler PageChanged { add { AddHandler(PageChangedEvent, value); } remove { RemoveHandler(PageChangedEvent, value); } }

        public WizardPage CurrentPage { get { return (WizardPage)GetValue(CurrentPageProperty); } set { SetValue(CurrentPageProperty, value); } }
        public Visibility FinishButtonVisibility { get { return (Visibility)GetValue(FinishButtonVisibilityProperty); } set { SetValue(FinishButtonVisibilityProperty, value); } }
    }

    /// <summary>A control type, as in the toolkit, so that a window's style can target it.</summary>
    public class MessageBox : Control
    {
        /// <summary>Shows a plain WPF message box; the style is not applied.</summary>
        public static MessageBoxResult Show(Window owner, string messageText, string caption, MessageBoxButton button, Style messageBoxStyle)
        {
            return System.Windows.MessageBox.Show(owner, messageText, caption, button);
        }
    }
}
