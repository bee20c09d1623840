/*
 * Exposes the Windows Forms clipboard's plain-text check and read through IClipboardHandler, which
 * ClipboardLicenseReader uses.
 */
using System.Windows.Forms;

namespace DraneTiaSetupUI
{
    public class ClipboardHandler : IClipboardHandler
    {

        public bool ContainsText()
        {
            return Clipboard.ContainsText(TextDataFormat.Text);
        }

        public string ReadText()
        {
            return Clipboard.GetText(TextDataFormat.Text);
        }
    }
}
