/*
 * Resolves a named color from one of four groups into an integer, caching each lookup in one
 * static ColorCache shared by every instance. Theme, accent and accent prevalence are
 * thread-static settings that constructors and setters overwrite and that form part of every cache
 * key. A color is read by reflection from a public static property of the chosen type. When the
 * shared cache reports a system color change, each instance re-raises ColorsChanged.
 */
using System;





using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;



namespace DraneTia.CytaDor.Controls.Navigation
{
    public class ColorManager
    {
        /// <summary>
        /// Each thread keeps its own theme, accent and prevalence, starting from the defaults:
        /// theme 0, no accent and prevalence 0.
        /// </summary>
        [ThreadStatic]
        private static NavigationTheme _theme;
        [ThreadStatic]
        private static Color? _windowsAccent;
        [ThreadStatic]
        private static int _accentPrevalence;

        /// <summary>
        /// One cache shared by all instances and threads; the keys carry the per-thread settings.
        /// </summary>
        private static ColorCache _colorCache = new ColorCache();

        public ColorManager() : this(0)
        {
        }

        /// <summary>
        /// Subscribes to the shared cache and overwrites the calling thread's Theme. The int is
        /// cast to NavigationTheme without a range check.
        /// </summary>
        public ColorManager(int theme)
        {
            _colorCache.ColorsChanged += colorCache_ColorsChanged;
            Theme = (NavigationTheme)theme;
        }

        public ColorManager(int theme, string accentRgb) : this(theme)
        {
            WindowsAccent = ParseRgb(accentRgb);
        }

        public ColorManager(int theme, string accentRgb, int accentPrevalence) : this(theme, accentRgb)
        {
            AccentPrevalence = accentPrevalence;
        }

        public static NavigationTheme Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }

        public static Color? WindowsAccent
        {
            get { return _windowsAccent; }
            set
            {
                _windowsAccent = value;
                NavigationColors.InvalidateCache();
            }
        }

        public static int AccentPrevalence
        {
            get { return _accentPrevalence; }
            set
            {
                _accentPrevalence = value;
                NavigationColors.InvalidateCache();
            }
        }

        /// <summary>
        /// Accepts exactly six hex digits and returns an opaque color. For example, "1E90FF" gives
        /// R 30, G 144, B 255. Null, other lengths such as "#1E90FF", or text that is not hex give
        /// null, meaning no accent.
        /// </summary>
        private static Color? ParseRgb(string rgb)
        {
            if (string.IsNullOrEmpty(rgb) || rgb.Length != 6) return null;
            int packed;
            if (!int.TryParse(rgb, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out packed)) return null;
            return Color.FromArgb((packed >> 16) & 0xFF, (packed >> 8) & 0xFF, packed & 0xFF);
        }

        #region GetColor Method

        public int GetColor(string colorGroup, string colorName)
        {
            if (string.IsNullOrEmpty(colorGroup))
                throw new ArgumentException("colorGroup is required");

            if (string.IsNullOrEmpty(colorName))
                throw new ArgumentException("colorName is required");

            Type colorType = GetColorType(colorGroup);
            // Example key: "System.Drawing.SystemColors.control.0.none.0". The name is lowercased
            // because the property lookup ignores case, so "Control" and "control" share one
            // entry. Theme, accent and prevalence are in the key, so changing any of them misses
            // the cache.
            string colorId = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}.{4}",   colorType.FullName, colorName.ToLowerInvariant(),
                (int)Theme, WindowsAccent.HasValue ? (object)WindowsAccent.Value.ToArgb() : "none", AccentPrevalence);
            Color color = _colorCache.GetColor(colorId, this.GetColor, colorType, colorName);
            // Packs the color as 0x00BBGGRR and drops alpha. R 30, G 144, B 255 gives 30 + 36864 +
            // 16711680 = 16748574.
            return (color.R + (color.G * 0x100) + (color.B * 0x10000));
        }

        /// <summary>
        /// Target of the cache delegate: parameters[0] is the type and parameters[1] the name. An
        /// unknown name makes GetProperty return null, so GetValue throws NullReferenceException. A
        /// property that is not a Color fails the cast.
        /// </summary>
        private Color GetColor(params object[] parameters)
        {
            Type colorType = (parameters[0]) as Type;
            string colorName = (parameters[1]) as string;
            PropertyInfo propertyInfo = colorType.GetProperty(colorName, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return (Color)propertyInfo.GetValue(null, null);
        }
        #endregion

        #region ColorsChanged Event

        /// <summary>Raised when the colors are changed</summary>
        public event EventHandler ColorsChanged;

        /// <summary>Raises the ColorsChanged event.</summary>
        protected virtual void OnColorsChanged(EventArgs e)
        {
            EventHandler handler = ColorsChanged;
            if (handler != null) handler(this, e);
        }

        private void colorCache_ColorsChanged(object sender, EventArgs e)
        {
            this.OnColorsChanged(EventArgs.Empty);
        }

        #endregion

        private static Type GetColorType(string colorGroup)
        {
            if (string.IsNullOrEmpty(colorGroup))
            {
                return typeof(Color);
            }

            // Matched case-insensitively; any other group throws ArgumentException.
            switch (colorGroup.ToLowerInvariant())
            {
                case "color":
                    return typeof(Color);
                case "system":
                    return typeof(SystemColors);
                case "professional":
                    return typeof(ProfessionalColors);
                case "navigation":
                    return typeof(NavigationColors);
                default:
                    throw new ArgumentException (string.Format(CultureInfo.InvariantCulture, "Type color group '{0}' is unknown.", colorGroup));
            }
        }
    }
}
