/*
 * Base form that titles itself from a resource caption and shows message boxes owned by the form,
 * moving the call onto the form's UI thread when needed.
 */
using System.Windows.Forms;
using DraneTia.Net.CommunicationServiceConfig.Properties;

namespace DraneTia.Net.CommunicationServiceConfig
{
    public class FormBase : Form
    {
        private delegate DialogResult ShowMessageDelegate();

        public FormBase()
        {
            Text = Resources.MessageBoxCaption;
        }

        public DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (InvokeRequired)
            {
                // From another thread, Invoke reruns this method on the form's thread, waits for
                // it, and casts the boxed result back.
                return (DialogResult)Invoke(new ShowMessageDelegate(() => ShowMessage(message, buttons, icon)));
            }

            return MessageBox.Show(this, message, Resources.MessageBoxCaption, buttons, icon);
        }
    }
}
