using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>A click button which can be figured with a background image.
    /// </summary>
    /// <remarks>Adapted from <a
    /// href="http://www.codeproject.com/csharp/transparentbutton.asp">
    /// http://www.codeproject.com/csharp/transparentbutton.asp</a>.
    /// </remarks>
    internal class ImageButton : System.Windows.Forms.Button
    {
        public ImageButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.BackColor = Color.Transparent;
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>Retrieve the create params</summary>
        /// <remarks>Here's where we get transparency</remarks>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                // WS_EX_TRANSPARENT makes parent content paint first so it shows through the
                // button.
                parms.ExStyle |= 0x20;  // WS_EX_TRANSPARENT for transparency
                return parms;
            }
        }

        /// <summary>Don't paint the background.  Actually, don't EVER paint
        /// the background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
