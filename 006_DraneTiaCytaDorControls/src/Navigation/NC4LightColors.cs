using System.Drawing;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// Colors of the NC4 Light Win32-style interface theme. White backgrounds with a deep
    /// navy accent color, darker text, slightly saturated secondary colors and subtle shadows.
    /// </summary>
    public sealed class NC4LightColors
    {
        #region Properties (13)

        /// <summary>
        /// Gets the border color
        /// </summary>
        public static Color BorderColor
        {
            // The accent is blended 12% into white, which gives (228, 232, 237). Divider,
            // TabOutline and GridLineColor share this value.
            get { return Tint(0.12); }
        }

        /// <summary>
        /// Gets the back color of a button
        /// </summary>
        public static Color ButtonBackColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the horizontal menu color
        /// </summary>
        public static Color HorizontalMenu
        {
            get { return Color.FromArgb(28, 60, 110); }
        }

        /// <summary>
        /// Gets the inactive color of the horizontal menu
        /// </summary>
        public static Color HorizontalMenuInactive
        {
            get { return Color.FromArgb(20, 45, 85); }
        }

        /// <summary>
        /// Gets the window color
        /// </summary>
        public static Color WindowColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the focus line color
        /// </summary>
        public static Color FocusLineColor
        {
            get { return Color.FromArgb(0, 135, 224); }
        }

        /// <summary>
        /// Gets the forecolor
        /// </summary>
        public static Color ForeColor
        {
            get { return Color.FromArgb(37, 38, 38); }
        }

        /// <summary>
        /// Gets the light forecolor
        /// </summary>
        public static Color ForeColorLight
        {
            get { return Color.FromArgb(195, 197, 198); }
        }

        /// <summary>
        /// Gets the primary button color
        /// </summary>
        public static Color PrimaryButton
        {
            get { return Color.FromArgb(71, 123, 29); }
        }

        /// <summary>
        /// Gets the forecolor of the primary button
        /// </summary>
        public static Color PrimaryButtonForeColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the disabled color of a primary button
        /// </summary>
        public static Color PrimaryButtonDisabled
        {
            // A 40% blend gives (164, 177, 197).
            get { return Tint(0.40); }
        }

        /// <summary>
        /// Gets the disabled forecolor of a primary button
        /// </summary>
        public static Color PrimaryButtonForeColorDisabled
        {
            // An 8% blend gives (237, 240, 243).
            get { return Tint(0.08); }
        }

        /// <summary>
        /// Gets the regular button forecolor
        /// </summary>
        public static Color ButtonForeColor
        {
            get { return Color.FromArgb(37, 38, 38); }
        }

        /// <summary>
        /// Gets the regular control color
        /// </summary>
        public static Color Button
        {
            get { return Color.FromArgb(217, 220, 222); }
        }

        /// <summary>
        /// Gets the select color
        /// </summary>
        public static Color SelectColor
        {
            get { return Color.FromArgb(200, 220, 245); }
        }

        /// <summary>
        /// Gets the forecolor when selected
        /// </summary>
        public static Color SelectForeColor
        {
            get { return Color.FromArgb(37, 38, 38); }
        }

        /// <summary>
        /// Gets the color when the control is selected but inactive
        /// </summary>
        public static Color SelectColorInactive
        {
            // This is a 20% blend, the same value as BorderStrong, which gives (210, 216, 226).
            get { return AccentLine; }
        }

        /// <summary>
        /// Gets the forecolor when the control is selected but inactive
        /// </summary>
        public static Color SelectForeColorInactive
        {
            get { return Color.FromArgb(37, 38, 38); }
        }

        /// <summary>
        /// Gets the seperate window color
        /// </summary>
        public static Color SeperateWindowColor
        {
            get { return Color.FromArgb(240, 240, 240); }
        }

        /// <summary>
        /// Gets the grid line color
        /// </summary>
        public static Color GridLineColor
        {
            get { return Tint(0.12); }
        }

        #endregion Properties

        #region Derived (light) palette helpers

        /// <summary>
        /// Blends white toward the brand accent by factor <paramref name="t"/> (0 = white, 1 = accent).
        /// </summary>
        private static Color Tint(double t)
        {
            // Each channel moves from 255 toward the accent (28, 60, 110) by t. t = 0 gives white
            // and t = 1 gives the accent. A t outside 0..1 can push a channel out of range and
            // make Color.FromArgb throw.
            int r = (int)System.Math.Round(255 - (255 - 28) * t);
            int g = (int)System.Math.Round(255 - (255 - 60) * t);
            int b = (int)System.Math.Round(255 - (255 - 110) * t);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Darkens the brand accent <c>#1C3C6E</c> toward black by the given factor.
        /// </summary>
        private static Color Shade(double t)
        {
            // Each accent channel is multiplied by (1 - t). For example, t = 0.18 gives (23, 49,
            // 90). A t outside 0..1 makes Color.FromArgb throw.
            int r = (int)System.Math.Round(28 * (1 - t));
            int g = (int)System.Math.Round(60 * (1 - t));
            int b = (int)System.Math.Round(110 * (1 - t));

            return Color.FromArgb(r, g, b);
        }
        #endregion Derived (light) palette helpers

        #region Named semantic properties

        /// <summary>The brand/primary color.</summary>
        public static Color AccentColor { get { return Color.FromArgb(28, 60, 110); } }         // spec: #1C3C6E

        /// <summary>Slightly darker navy for hover/pressed states.</summary>
        public static Color AccentColorStrong { get { return Shade(0.18); } }

        /// <summary>Alternate/secondary accent (very light blue-white).</summary>
        public static Color AccentSoft { get { return Tint(0.06); } }

        /// <summary>Even lighter soft accent.</summary>
        public static Color AccentSoft2 { get { return Tint(0.30); } }

        /// <summary>Accent line color.</summary>
        public static Color AccentLine { get { return Tint(0.20); } }

        /// <summary>Divider/separator line.</summary>
        public static Color Divider { get { return Tint(0.12); } }

        /// <summary>Border line.</summary>
        public static Color BorderStrong { get { return Tint(0.20); } }

        /// <summary>A very faint blue-white surface tint.</summary>
        public static Color Surface2 { get { return Tint(0.02); } }

        /// <summary>A subtle hover/card tint.</summary>
        public static Color Surface3 { get { return Tint(0.06); } }

        /// <summary>Secondary text color.</summary>
        public static Color Text2 { get { return Color.FromArgb(59, 63, 69); } }

        /// <summary>Muted text/icon color.</summary>
        public static Color TextMuted { get { return Color.FromArgb(111, 116, 128); } }

        /// <summary>Subtle/hint text color (#9AA0A8).</summary>
        public static Color TextSubtle { get { return Color.FromArgb(154, 160, 168); } }

        /// <summary>Danger/destructive accent.</summary>
        public static Color DangerColor { get { return Color.FromArgb(179, 38, 30); } }

        /// <summary>Universal hover-fill background (same pale blue tint as <see cref="AccentSoft"/>).</summary>
        public static Color HoverBg { get { return Tint(0.06); } }

        /// <summary>Thin tab-strip outline color (same neutral hairline as <see cref="Divider"/>).</summary>
        public static Color TabOutline { get { return Tint(0.12); } }

        /// <summary>Active navigation tab background and the matching bar fill below it.</summary>
        public static Color TabActiveBg { get { return Color.FromArgb(255, 255, 255); } }

        #endregion
    }
}
