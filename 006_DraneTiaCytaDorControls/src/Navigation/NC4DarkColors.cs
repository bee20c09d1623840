using System.Drawing;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// Colors of the NC4 Dark Win32-style interface theme. Dark backgrounds with a soft,
    /// cool-blue accent color and readable off-white text.
    /// </summary>
    public sealed class NC4DarkColors
    {
        #region Properties (13) 

        /// <summary>
        /// Gets the border color
        /// </summary>
        public static Color BorderColor
        {
            // The border and the inactive selection colour both resolve to BorderStrong, so
            // changing BorderStrong changes both.
            get { return BorderStrong; }
        }

        /// <summary>
        /// Gets the back color of a button
        /// </summary>
        public static Color ButtonBackColor
        {
            // The button back colour, HoverBg and Surface3 all resolve to AccentSoft, so they move
            // together.
            get { return AccentSoft; }
        }

        /// <summary>
        /// Gets the horizontal menu color
        /// </summary>
        public static Color HorizontalMenu
        {
            get { return Color.FromArgb(38, 59, 71); }
        }

        /// <summary>
        /// Gets the inactive color of the horizontal menu
        /// </summary>
        public static Color HorizontalMenuInactive
        {
            get { return Color.FromArgb(25, 38, 46); }
        }

        /// <summary>
        /// Gets the window color
        /// </summary>
        public static Color WindowColor
        {
            // This is the accent scaled to 32%, which rounds to (34, 48, 68). TabActiveBg returns
            // this value, so it also sets the active tab fill.
            get { return DarkTint(0.32); }
        }

        /// <summary>
        /// Gets the focus line color
        /// </summary>
        public static Color FocusLineColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the forecolor
        /// </summary>
        public static Color ForeColor
        {
            get { return Color.FromArgb(153, 177, 191); }
        }

        /// <summary>
        /// Gets the light forecolor
        /// </summary>
        public static Color ForeColorLight
        {
            get { return Color.FromArgb(51, 74, 88); }
        }

        /// <summary>
        /// Gets the primary button color
        /// </summary>
        public static Color PrimaryButton
        {
            get { return Color.FromArgb(0, 113, 189); }
        }

        /// <summary>
        /// Gets the forecolor of the primary button
        /// </summary>
        public static Color PrimaryButtonForeColor
        {
            get { return Color.FromArgb(255, 246, 238); }
        }

        /// <summary>
        /// Gets the disabled color of a primary button
        /// </summary>
        public static Color PrimaryButtonDisabled
        {
            get { return Color.FromArgb(22, 62, 89); }
        }

        /// <summary>
        /// Gets the disabled forecolor of a primary button
        /// </summary>
        public static Color PrimaryButtonForeColorDisabled
        {
            get { return Color.FromArgb(3, 106, 175); }
        }

        /// <summary>
        /// Gets the regular button forecolor
        /// </summary>
        public static Color ButtonForeColor
        {
            get { return Color.FromArgb(153, 177, 191); }
        }

        /// <summary>
        /// Gets the regular control color
        /// </summary>
        public static Color Button
        {
            get { return Color.FromArgb(56, 85, 102); }
        }

        /// <summary>
        /// Gets the select color
        /// </summary>
        public static Color SelectColor
        {
            // This is the accent scaled to 70%, which rounds to (75, 104, 150).
            get { return DarkTint(0.70); }
        }

        /// <summary>
        /// Gets the forecolor when selected
        /// </summary>
        public static Color SelectForeColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the color when the control is selected but inactive
        /// </summary>
        public static Color SelectColorInactive
        {
            get { return AccentLine; }
        }

        /// <summary>
        /// Gets the forecolor when the control is selected but inactive
        /// </summary>
        public static Color SelectForeColorInactive
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Gets the seperate window color
        /// </summary>
        public static Color SeperateWindowColor
        {
            get { return Color.FromArgb(25, 38, 46); }
        }

        /// <summary>
        /// Gets the grid line color
        /// </summary>
        public static Color GridLineColor
        {
            // This is the accent scaled to 18%, which rounds to (19, 27, 39), darker than Divider
            // and Surface2 at 22%.
            get { return DarkTint(0.18); }
        }

        #endregion Properties

        #region Derived (dark) palette helpers

        /// <summary>
        /// Scales the dark accent <c>#6B95D6</c> toward black by factor t (0 = black, 1 = accent).
        /// </summary>
        private static Color DarkTint(double t)
        {
            // Each channel is scaled linearly toward black. t must stay within 0..1, because a
            // negative or larger factor makes a channel fall outside 0..255, and Color.FromArgb
            // throws.
            int r = (int)System.Math.Round(107 * t);
            int g = (int)System.Math.Round(149 * t);
            int b = (int)System.Math.Round(214 * t);

            // Alpha is omitted, so the result is always opaque.
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Extends the dark accent <c>#6B95D6</c> further toward white by the given factor, so
        /// there is a visibly lighter accent to pair with it.
        /// </summary>
        private static Color DarkBright(double t)
        {
            // Each channel moves toward 255 by t times its distance from white. For example, t =
            // 0.33 gives (156, 184, 227). A t outside 0..1 makes Color.FromArgb throw.
            int r = (int)System.Math.Round(107 + (255 - 107) * t);
            int g = (int)System.Math.Round(149 + (255 - 149) * t);
            int b = (int)System.Math.Round(214 + (255 - 214) * t);

            return Color.FromArgb(r, g, b);
        }
        #endregion Derived (dark) palette helpers

        #region Named semantic properties

        /// <summary>The brand/primary color.</summary>
        public static Color AccentColor { get { return Color.FromArgb(107, 149, 214); } }       // spec: #6B95D6

        /// <summary>A lighter companion accent to pair with <see cref="AccentColor"/>.</summary>
        public static Color AccentColorStrong { get { return DarkBright(0.33); } }

        /// <summary>Alternate/secondary accent.</summary>
        public static Color AccentSoft { get { return DarkTint(0.30); } }

        /// <summary>Even lighter soft accent.</summary>
        public static Color AccentSoft2 { get { return DarkTint(0.40); } }

        /// <summary>Accent underline.</summary>
        public static Color AccentLine { get { return BorderStrong; } }

        /// <summary>Divider/separator line.</summary>
        public static Color Divider { get { return DarkTint(0.22); } }

        /// <summary>Border line.</summary>
        public static Color BorderStrong { get { return DarkTint(0.46); } }

        /// <summary>A secondary surface tint.</summary>
        public static Color Surface2 { get { return DarkTint(0.22); } }

        /// <summary>A further surface tint, the same as <see cref="AccentSoft"/>.</summary>
        public static Color Surface3 { get { return AccentSoft; } }

        /// <summary>Secondary text color.</summary>
        public static Color Text2 { get { return Color.FromArgb(193, 198, 207); } }

        /// <summary>Muted text/icon color.</summary>
        public static Color TextMuted { get { return Color.FromArgb(139, 145, 156); } }

        /// <summary>Subtle/hint text and placeholder color.</summary>
        public static Color TextSubtle { get { return Color.FromArgb(106, 112, 122); } }

        /// <summary>Danger/destructive accent.</summary>
        public static Color DangerColor { get { return Color.FromArgb(255, 125, 110); } }

        /// <summary>Universal hover-fill background.</summary>
        public static Color HoverBg { get { return AccentSoft; } }

        /// <summary>Thin tab-strip outline color.</summary>
        public static Color TabOutline { get { return Divider; } }

        /// <summary>Active navigation tab background and its matching bar.</summary>
        public static Color TabActiveBg { get { return WindowColor; } }

        #endregion
    }
}
