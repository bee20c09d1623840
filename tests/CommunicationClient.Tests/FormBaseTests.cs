using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DraneTia.Net.CommunicationServiceConfig;
using Xunit;

namespace CommunicationClient.Tests
{
    public class FormBaseTests
    {
        [Fact]
        public void MessageFromAnotherThreadIsShownOnTheFormsThreadWithItsCaption()
        {
            const string caption = "DraneTia.Net communicatieservice";
            DialogResult result = DialogResult.None;
            string boxCaption = null;
            int boxThread = 0, formThread = 0;
            // The form runs on its own STA thread with its own message loop, while ShowMessage is
            // called from a pool thread.
            var ui = new Thread(() =>
            {
                var form = new FormBase();
                formThread = Thread.CurrentThread.ManagedThreadId;
                // A WinForms Timer ticks on the form's thread, so the box is found and answered
                // from that thread.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // the message box is an open form of its own, owned by the form's thread
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (box == null) return;
                    boxCaption = box.Text;
                    boxThread = Thread.CurrentThread.ManagedThreadId;
                    box.DialogResult = DialogResult.Yes;
                    box.Close();
                };
                form.Shown += (s, e) =>
                {
                    timer.Start();
                    Task.Run(() => form.ShowMessage("Opslaan?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        .ContinueWith(t => { result = t.Result; form.BeginInvoke(new MethodInvoker(form.Close)); });
                };
                Application.Run(form);
                timer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A 30 s bound makes a box that never appears fail the test instead of hanging it.
            Assert.True(ui.Join(30000));

            Assert.Equal(caption, boxCaption);
            Assert.Equal(formThread, boxThread);
            Assert.Equal(DialogResult.Yes, result);
        }
    }
}
