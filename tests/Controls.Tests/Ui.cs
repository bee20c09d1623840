using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms and GDI+ text drawing are not thread-safe: one test shows its controls at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Controls.Tests
{
    /// <summary>Plays the user: shows controls in a form and raises the input they react to.</summary>
    internal static class Ui
    {
        /// <summary>Shows the control docked in a form, runs the action, closes the form.</summary>
        public static void InForm(Control control, Action action, int width = 600, int height = 300)
        {
            using (var form = new Form { Width = width, Height = height })
            {
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                action();
                Application.DoEvents();
            }
        }

        /// <summary>Calls a non-public method, as the message loop would (OnMouseClick, ProcessKeyPreview, ...).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                    return info.Invoke(info.IsStatic ? null : target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        /// <summary>A left click at a point of the control.</summary>
        public static void Click(Control control, int x = 5, int y = 5)
        {
            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }
}
