/*
 * Holds colors, border width and font for a traffic light. The constructor sets the defaults, and
 * every property can be changed afterwards.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration
{
    public class TrafficLightProperties
    {
        public TrafficLightProperties()
        {
            OkColor = Color.FromArgb(61, 183, 0);
            NotOkColor = Color.FromArgb(185, 0, 0);
            BorderColor = SystemColors.ActiveBorder;
            BorderWidth = 3;
            // Each instance creates its own Font rather than sharing one.
            Font = new Font("Arial", 10, FontStyle.Bold);
        }

        public Color OkColor { get; set; }
        public Color NotOkColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Font Font { get; set; }

    }
}
