/*
 * Base for KPI controls, holding the definition, the display mode and a maximum width. SetWarning
 * fills the control with a centred, docked label showing the definition's missing warning. In
 * Block mode it first sets a fixed 300×30 size.
 */
using DraneTia.CytaDor.Controls.PUScorecard.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    public abstract class KpiControl : Control
    {
        public DisplayType Display { get; set; }
		/// <summary>
		/// Only derived classes can set it, and SetWarning reads it, so it must be assigned before
		/// SetWarning is called.
		/// </summary>
		public KpiDefinition Definition { get; protected set; }
        public int MaxWidth { get; set; }
        
        protected void SetWarning()
        {
            var warningLabel = new Label();
            Controls.Add(warningLabel);
            warningLabel.AutoSize = false;
            warningLabel.Font = new Font("Arial", 8, FontStyle.Regular);
            warningLabel.Location = new Point(0, 0);
            if (Display == DisplayType.Block)
            {
                Height = 30;
                Width = 300;
            }
            warningLabel.Dock = DockStyle.Fill;
            warningLabel.TextAlign = ContentAlignment.MiddleCenter;
            warningLabel.Text = Definition.MissingWarning;
        }
    }
}
