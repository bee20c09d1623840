/*
 * Supplies the navigation controls' colors as named values looked up in a per-thread table keyed
 * by KnownColors. Each public Color property calls FromKnownColor, which builds the table on first
 * use and rebuilds it whenever ColorManager.Theme differs from the theme it was built for.
 * InitColors then picks one of three fill routines: one based on system colors, one on a dark
 * palette and one on a light palette. The dark and light routines then overlay
 * ColorManager.WindowsAccent, replacing more entries as ColorManager.AccentPrevalence rises. A
 * user-preference change or InvalidateCache clears the cache, so the next lookup rebuilds it.
 */
using DraneTia.CytaDor.Controls.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Navigation;

internal static class NavigationColors
{
    /// <summary>
    /// Keys of the color table. The Init*Colors routines write one entry per key, and
    /// FromKnownColor reads them back, so adding a member here also needs an assignment in each of
    /// the three fill routines.
    /// </summary>
    internal enum KnownColors
    {
        BorderColor,
        BackColorGroup,
        ButtonBackColor,
        FocusLineColor,
        ForeColor,
        ForeColorLight,
        TabBackgroundGradientStart,
        TabBackgroundGradientMiddle,
        TabBackgrounGradientEnd,
        TabSeparatorLine,
        TabBorder,
        NavigationPaneBorder,
        PrimaryButton,
        PrimaryButtonForeColor,
        PrimaryButtonDisabled,
        PrimaryButtonForeColorDisabled,
        ButtonForeColor,
        Button,
        SeperateWindowColor,
        SelectColor,
        SelectForeColor,
        SelectColorInactive,
        SelectForeColorInactive,
        TabGradientStart,
        TabGradientMiddle,
        TabGradientEnd,
        TabText,
        TabBorderInactive,
        TabGradientStartInactive,
        TabGradientMiddleInactive,
        TabGradientEndInactive,
        TabTextInactive,
        WindowColor,
        TitleBarGradientStart,
        TitleBarGradientMiddle,
        TitleBarGradientEnd,
        TitleBarText,
        TitleBarGradientStartInactive,
        TitleBarGradientMiddleInactive,
        TitleBarGradientEndInactive,
        TitleBarTextInactive,
        GridInactive,
        GridLineColor,
        GridHeaderLineColor,
        AccentColor,
        AccentForeColor,
        AccentColorStrong,
        AccentSoft,
        AccentSoft2,
        AccentLine,
        Divider,
        BorderStrong,
        Surface2,
        Surface3,
        Text2,
        TextMuted,
        TextSubtle,
        DangerColor,
        HoverBg,
        TabOutline,
        TabActiveBg,
    }

    /// <summary>
    /// Built lazily by InitColors. [ThreadStatic] gives each thread its own table, so a thread that
    /// has never looked up a color starts with null and builds its own copy.
    /// </summary>
    [ThreadStatic]
    private static Dictionary<KnownColors, Color>? _colorTable;

    /// <summary>
    /// The theme the current table was built for. FromKnownColor compares it against Theme on every
    /// lookup, so a theme switch causes a rebuild without any explicit call.
    /// </summary>
    [ThreadStatic]
    private static NavigationTheme? _cachedTheme;

    static NavigationColors()
    {
        // The static constructor runs once, when the class is first touched, so the handler is
        // attached a single time for the life of the process.
        SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
    }

    private static void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
    {
        // Clearing both fields makes the next FromKnownColor call rebuild the table, so system
        // color changes are picked up by the system-color palette.
        _colorTable = null;
        _cachedTheme = null;
    }

    /// <summary>
    /// Forces the same rebuild on demand without waiting for a system preference change. Because
    /// the fields are [ThreadStatic], it clears only the copies seen by the calling thread.
    /// </summary>
    internal static void InvalidateCache()
    {
        _colorTable = null;
        _cachedTheme = null;
    }

    /// <summary>
    /// Each property runs a dictionary lookup through FromKnownColor rather than storing a value.
    /// Callers therefore always see the table for the current theme, at the cost of one theme
    /// comparison per read.
    /// </summary>
    public static Color BorderColor => FromKnownColor(KnownColors.BorderColor);

    public static Color ButtonBackColor => FromKnownColor(KnownColors.ButtonBackColor);

    public static Color BackColorGroup => FromKnownColor(KnownColors.BackColorGroup);

    public static Color FocusLineColor => FromKnownColor(KnownColors.FocusLineColor);

    public static Color ForeColor => FromKnownColor(KnownColors.ForeColor);
    public static Color ForeColorLight => FromKnownColor(KnownColors.ForeColorLight);

    public static Color TabBackgroundGradientStart => FromKnownColor(KnownColors.TabBackgroundGradientStart);

    public static Color TabBackgroundGradientMiddle => FromKnownColor(KnownColors.TabBackgroundGradientMiddle);

    public static Color TabBackgrounGradientEnd => FromKnownColor(KnownColors.TabBackgrounGradientEnd);

    public static Color TabSeparatorLine => FromKnownColor(KnownColors.TabSeparatorLine);

    public static Color TabBorder => FromKnownColor(KnownColors.TabBorder);

    public static Color NavigationPaneBorder => FromKnownColor(KnownColors.NavigationPaneBorder);

    public static Color TabGradientStart => FromKnownColor(KnownColors.TabGradientStart);

    public static Color TabGradientMiddle => FromKnownColor(KnownColors.TabGradientMiddle);

    public static Color TabGradientEnd => FromKnownColor(KnownColors.TabGradientEnd);

    public static Color TabText => FromKnownColor(KnownColors.TabText);

    public static Color TabBorderInactive => FromKnownColor(KnownColors.TabBorderInactive);

    public static Color TabGradientStartInactive => FromKnownColor(KnownColors.TabGradientStartInactive);

    public static Color TabGradientMiddleInactive => FromKnownColor(KnownColors.TabGradientMiddleInactive);

    public static Color TabGradientEndInactive => FromKnownColor(KnownColors.TabGradientEndInactive);

    public static Color TabTextInactive => FromKnownColor(KnownColors.TabTextInactive);

    public static Color WindowColor => FromKnownColor(KnownColors.WindowColor);

    public static Color PrimaryButton => FromKnownColor(KnownColors.PrimaryButton);

    public static Color PrimaryButtonForeColor => FromKnownColor(KnownColors.PrimaryButtonForeColor);

    public static Color PrimaryButtonDisabled => FromKnownColor(KnownColors.PrimaryButtonDisabled);

    public static Color PrimaryButtonForeColorDisabled => FromKnownColor(KnownColors.PrimaryButtonForeColorDisabled);

    public static Color ButtonForeColor => FromKnownColor(KnownColors.ButtonForeColor);

    public static Color Button => FromKnownColor(KnownColors.Button);

    public static Color SeperateWindowColor => FromKnownColor(KnownColors.SeperateWindowColor);

    public static Color SelectColor => FromKnownColor(KnownColors.SelectColor);

    public static Color SelectForeColor => FromKnownColor(KnownColors.SelectForeColor);

    public static Color SelectColorInactive => FromKnownColor(KnownColors.SelectColorInactive);

    public static Color SelectForeColorInactive => FromKnownColor(KnownColors.SelectForeColorInactive);

    public static Color TitleBarGradientStart => FromKnownColor(KnownColors.TitleBarGradientStart);

    public static Color TitleBarGradientMiddle => FromKnownColor(KnownColors.TitleBarGradientMiddle);

    public static Color TitleBarGradientEnd => FromKnownColor(KnownColors.TitleBarGradientEnd);

    public static Color TitleBarText => FromKnownColor(KnownColors.TitleBarText);

    public static Color TitleBarGradientStartInactive => FromKnownColor(KnownColors.TitleBarGradientStartInactive);

    public static Color TitleBarGradientMiddleInactive => FromKnownColor(KnownColors.TitleBarGradientMiddleInactive);

    public static Color TitleBarGradientEndInactive => FromKnownColor(KnownColors.TitleBarGradientEndInactive);

    public static Color TitleBarTextInactive => FromKnownColor(KnownColors.TitleBarTextInactive);

    public static Color GridInactive => FromKnownColor(KnownColors.GridInactive);

    public static Color GridLineColor => FromKnownColor(KnownColors.GridLineColor);

    public static Color GridHeaderLineColor => FromKnownColor(KnownColors.GridHeaderLineColor);

    public static Color AccentColor => FromKnownColor(KnownColors.AccentColor);
    public static Color AccentForeColor => FromKnownColor(KnownColors.AccentForeColor);
    public static Color AccentColorStrong => FromKnownColor(KnownColors.AccentColorStrong);
    public static Color AccentSoft => FromKnownColor(KnownColors.AccentSoft);
    public static Color AccentSoft2 => FromKnownColor(KnownColors.AccentSoft2);
    public static Color AccentLine => FromKnownColor(KnownColors.AccentLine);
    public static Color Divider => FromKnownColor(KnownColors.Divider);
    public static Color BorderStrong => FromKnownColor(KnownColors.BorderStrong);
    public static Color Surface2 => FromKnownColor(KnownColors.Surface2);
    public static Color Surface3 => FromKnownColor(KnownColors.Surface3);
    public static Color Text2 => FromKnownColor(KnownColors.Text2);
    public static Color TextMuted => FromKnownColor(KnownColors.TextMuted);
    public static Color TextSubtle => FromKnownColor(KnownColors.TextSubtle);
    public static Color DangerColor => FromKnownColor(KnownColors.DangerColor);
    public static Color HoverBg => FromKnownColor(KnownColors.HoverBg);
    public static Color TabOutline => FromKnownColor(KnownColors.TabOutline);
    public static Color TabActiveBg => FromKnownColor(KnownColors.TabActiveBg);

    /// <summary>
    /// True when the primary screen runs at 8 bits per pixel or fewer, for example a 256-color
    /// display.
    /// </summary>
    public static bool LowColors => Screen.PrimaryScreen.BitsPerPixel < 9;

    /// <summary>
    /// Read on every color lookup, both to detect a theme change and to choose the fill routine.
    /// </summary>
    public static NavigationTheme Theme => ColorManager.Theme;

    /// <summary>
    /// Multiplies each RGB channel by the factor and caps it at 255. Alpha is dropped, so the
    /// result is always opaque. For example, (200, 100, 50) × 1.6 gives (255, 160, 80). The red
    /// channel clips, so large factors shift the hue as well as the brightness. A zero channel
    /// stays zero at any factor.
    /// </summary>
    internal static Color AdjustBrightness(Color color, float adjustment)
    {
        return Color.FromArgb(
            Math.Min((int)(color.R * adjustment), 255),
            Math.Min((int)(color.G * adjustment), 255),
            Math.Min((int)(color.B * adjustment), 255));
    }

    /// <summary>
    /// Chooses black or white text by background luminance. A background at or below 0.5 gray,
    /// including exactly 0.5, gets white text.
    /// </summary>
    private static Color AutoTextColor(Color background)
    {
        return GetGrayLevel(background) > 0.5f ? Color.Black : Color.White;
    }

    /// <summary>
    /// Keeps a foreground readable against a background. If the foreground is not clearly brighter
    /// than the background, its brightness is rescaled to sit about 0.5 gray away from the
    /// background.
    /// </summary>
    private static Color AutoAdjustBrigtness(Color color, Color background)
    {
        var colorGray = GetGrayLevel(color);
        var backgroundGray = GetGrayLevel(background);
        var gray = colorGray - backgroundGray;
        var value = backgroundGray;
        // The range covers foregrounds up to 0.35 brighter and less than 0.5 darker than the
        // background. A color outside the range already contrasts enough and is returned
        // unchanged.
        if (gray <= 0.35f && gray > -0.5f)
        {
            // A gray level of 0 means pure black. Scaling cannot brighten it, and the division
            // below would divide by zero, so white is returned instead.
            if (colorGray == 0)
            {
                return Color.White;
            }
            if (backgroundGray < 0.5f)
            {
                // On a dark background the target is 0.5 brighter, capped at 0.9. For example, a
                // background gray of 0.3 gives a target of 0.8.
                var target = Math.Min(backgroundGray + 0.5f, 0.9f);
                value = target;
            }
            else
            {
                // On a light background the target is 0.5 darker, floored at 0.1. For example,
                // white text (gray 1.0) on a 0.8 background is 0.2 brighter, so it falls inside
                // the range. The target is then 0.3, and white scales by 0.3 to (76, 76, 76).
                var target = Math.Max(backgroundGray - 0.5f, 0.1f);
                value = target;
            }
            // The ratio of target to current gray gives the scale factor. Because AdjustBrightness
            // caps channels at 255, brightening a color that is already near white may not reach
            // the target.
            return AdjustBrightness(color, value / colorGray);
        }
        else
        {
            return color;
        }
    }

    /// <summary>
    /// Blends each channel between the color and its luminance gray, using the same weights as
    /// GetGrayLevel. A saturation of 1 returns the color unchanged, 0 gives full gray, and values
    /// above 1 push channels away from gray.
    /// </summary>
    internal static Color AdjustSaturation(Color color, float saturation)
    {
        float inv = 1f - saturation;
        // Each row mixes all three inputs. At saturation 0, every row reduces to 0.299R + 0.587G +
        // 0.114B. For example, (200, 100, 50) becomes 124 in each channel.
        float r = color.R * (1f - 0.701f * inv) + color.G * (0.587f) * inv + color.B * (0.114f) * inv;
        float g = color.R * (0.299f) * inv + color.G * (1f - 0.413f * inv) + color.B * (0.114f) * inv;
        float b = color.R * (0.299f) * inv + color.G * (0.587f) * inv + color.B * (1f - 0.886f * inv);
        // Clamping to 0..255 is needed because saturation above 1 or below 0 can drive a channel
        // out of range, which Color.FromArgb would reject.
        return Color.FromArgb((int)Math.Min(Math.Max(r, 0), 255), (int)Math.Min(Math.Max(g, 0), 255), (int)Math.Min(Math.Max(b, 0), 255));
    }

    /// <summary>
    /// Shifts the source's gray level by the difference between the two reference colors. For
    /// example, references at gray 0.2 and 0.5 give a delta of 0.3, so a source at 0.4 moves to 0.7
    /// and is scaled by 1.75.
    /// </summary>
    private static Color SetRelativeBrightness(Color referenceSource, Color referenceTarget, Color source)
    {
        var delta = GetGrayLevel(referenceTarget) - GetGrayLevel(referenceSource);
        var srcGray = GetGrayLevel(source);
        var target = srcGray + delta;
        // Targets at or beyond either end of the range return pure black or white instead of a
        // scaled color.
        if (target <= 0.0f)
        {
            return Color.Black;
        }
        else if (target >= 1.0f)
        {
            return Color.White;
        }
        else
        {
            return AdjustBrightness(source, target / srcGray);
        }
    }

    private static Color MergeColors(params Color[] colors)
    {
        // An empty list has nothing to average and would divide by zero, so it is rejected.
        if (colors.Length == 0)
        {
            throw new ArgumentException("At least 1 color must be passed.");
        }
        // Sums are kept in int rather than byte so that adding several channels cannot overflow.
        var r = (int)colors[0].R;
        var g = (int)colors[0].G;
        var b = (int)colors[0].B;
        for (var i = 1; i < colors.Length; i++)
        {
            r += colors[i].R;
            g += colors[i].G;
            b += colors[i].B;
        }
        // Integer division truncates the average. For example, red values 10 and 11 average to 10.
        // Alpha is not averaged, and the result is opaque.
        return Color.FromArgb(r / colors.Length, g / colors.Length, b / colors.Length);
    }

    private static float GetGrayLevel(Color color)
    {
        // Weighted luminance scaled to 0..1, where white gives 1.0 and black 0. For example, (200,
        // 100, 50) gives 124.2 / 255 ≈ 0.487.
        return (0.299f * (float)color.R + 0.587f * (float)color.G + 0.114f * (float)color.B) / 255f;
    }

    /// <summary>
    /// Foreground color used on top of an accent-filled background (buttons,
    /// chips). Near-black on luminant accents, white on dark ones.
    /// </summary>
    private static Color AccentForeground(Color accent)
        => GetGrayLevel(accent) < 0.5f ? Color.White : Color.FromArgb(37, 38, 38);

    internal static Color FromKnownColor(KnownColors color)
    {
        // Rebuilds when this thread has no table yet, or when the theme has changed since the last
        // build.
        if (_colorTable == null || _cachedTheme != Theme)
        {
            InitColors();
            // Records the theme only after the table is filled, so the next lookup compares
            // against the palette actually built.
            _cachedTheme = Theme;
        }
        // The dictionary indexer throws KeyNotFoundException for a key the active fill routine did
        // not assign.
        return _colorTable[color];
    }

    private static void InitColors()
    {
        // A new dictionary replaces the old one outright, so entries from a previous theme cannot
        // leak into the new palette.
        _colorTable = [];
        switch (Theme)
        {
            case NavigationTheme.LightMode:
                InitLightModeColors();
                break;
            case NavigationTheme.DarkMode:
                InitBlackModeColors();
                break;
            // Any theme value other than LightMode or DarkMode falls back to the operating
            // system's colors.
            default:
                InitWindowsColors();
                break;
        }
    }

    private static void InitWindowsColors()
    {
        // Maps each key to a SystemColors value or a shade of one, so this palette follows the
        // user's system color scheme after each rebuild.
        _colorTable[KnownColors.BorderColor] = SystemColors.InactiveBorder;
        _colorTable[KnownColors.ButtonBackColor] = SystemColors.Control;
        var windowColorSys = SystemColors.Window;
        // Grid and separator shades are 5% darker than the window color. For a white window, 255 ×
        // 0.95 gives 242.
        _colorTable[KnownColors.GridLineColor] = AdjustBrightness(windowColorSys, 0.95f);
        _colorTable[KnownColors.GridHeaderLineColor] = AdjustBrightness(windowColorSys, 0.95f);
        _colorTable[KnownColors.GridInactive] = AdjustBrightness(windowColorSys, 0.95f);
        _colorTable[KnownColors.WindowColor] = windowColorSys;
        _colorTable[KnownColors.BackColorGroup] = windowColorSys;
        _colorTable[KnownColors.FocusLineColor] = SystemColors.ButtonHighlight;
        _colorTable[KnownColors.ForeColor] = SystemColors.ControlText;
        _colorTable[KnownColors.ForeColorLight] = SystemColors.ControlText;
        _colorTable[KnownColors.PrimaryButton] = SystemColors.Control;
        _colorTable[KnownColors.PrimaryButtonForeColor] = SystemColors.ControlText;
        _colorTable[KnownColors.PrimaryButtonDisabled] = SystemColors.Control;
        _colorTable[KnownColors.PrimaryButtonForeColorDisabled] = SystemColors.ControlText;
        _colorTable[KnownColors.ButtonForeColor] = SystemColors.ControlText;
        _colorTable[KnownColors.Button] = SystemColors.Control;
        // Selection uses the system highlight pair. The inactive selection falls back to dark
        // control and gray text colors.
        _colorTable[KnownColors.SelectColor] = SystemColors.Highlight;
        _colorTable[KnownColors.SelectForeColor] = SystemColors.HighlightText;
        _colorTable[KnownColors.SelectColorInactive] = SystemColors.ControlDark;
        _colorTable[KnownColors.SelectForeColorInactive] = SystemColors.GrayText;
        _colorTable[KnownColors.SeperateWindowColor] = AdjustBrightness(windowColorSys, 0.95f);
        _colorTable[KnownColors.TabBackgroundGradientStart] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabBackgroundGradientMiddle] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabBackgrounGradientEnd] = SystemColors.ControlDark;
        _colorTable[KnownColors.NavigationPaneBorder] = SystemColors.ActiveBorder;
        _colorTable[KnownColors.TabSeparatorLine] = SystemColors.GrayText;
        _colorTable[KnownColors.TabBorder] = SystemColors.ControlDark;
        // Tab fills are the window color at 55% brightness. For a white window this gives (140,
        // 140, 140).
        _colorTable[KnownColors.TabGradientStart] = AdjustBrightness(windowColorSys, 0.55f);
        _colorTable[KnownColors.TabGradientMiddle] = AdjustBrightness(windowColorSys, 0.55f);
        _colorTable[KnownColors.TabGradientEnd] = AdjustBrightness(windowColorSys, 0.55f);
        _colorTable[KnownColors.TabText] = SystemColors.ControlText;
        _colorTable[KnownColors.TabBorderInactive] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabGradientStartInactive] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabGradientMiddleInactive] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabGradientEndInactive] = SystemColors.ControlDark;
        _colorTable[KnownColors.TabTextInactive] = SystemColors.GrayText;

        _colorTable[KnownColors.TitleBarGradientStart] = SystemColors.ControlDark;
        _colorTable[KnownColors.TitleBarGradientMiddle] = SystemColors.ControlDark;
        _colorTable[KnownColors.TitleBarGradientEnd] = SystemColors.ControlDark;
        _colorTable[KnownColors.TitleBarText] = SystemColors.ControlText;
        _colorTable[KnownColors.TitleBarGradientStartInactive] = SystemColors.ControlLightLight;
        _colorTable[KnownColors.TitleBarGradientMiddleInactive] = SystemColors.ControlLightLight;
        _colorTable[KnownColors.TitleBarGradientEndInactive] = SystemColors.ControlLightLight;
        _colorTable[KnownColors.TitleBarTextInactive] = SystemColors.GrayText;

        // New Material accent tokens.
        _colorTable[KnownColors.AccentColor] = SystemColors.Highlight;
        // The system's own highlight-text color is used here instead of AccentForeground, so the
        // pairing follows the system scheme.
        _colorTable[KnownColors.AccentForeColor] = SystemColors.HighlightText;
        _colorTable[KnownColors.AccentColorStrong] = SystemColors.HotTrack;
        // The three soft accents brighten the highlight by 1.6, 1.4 and 1.2. For example, a
        // highlight of (0, 120, 215) at 1.6 becomes (0, 192, 255): the zero channel stays zero and
        // the blue channel clips.
        _colorTable[KnownColors.AccentSoft] = AdjustBrightness(SystemColors.Highlight, 1.6f);
        _colorTable[KnownColors.AccentSoft2] = AdjustBrightness(SystemColors.Highlight, 1.4f);
        _colorTable[KnownColors.AccentLine] = AdjustBrightness(SystemColors.Highlight, 1.2f);
        _colorTable[KnownColors.Divider] = AdjustBrightness(windowColorSys, 0.96f);
        _colorTable[KnownColors.BorderStrong] = SystemColors.ControlDark;
        _colorTable[KnownColors.Surface2] = AdjustBrightness(windowColorSys, 0.98f);
        _colorTable[KnownColors.Surface3] = AdjustBrightness(windowColorSys, 0.95f);
        _colorTable[KnownColors.Text2] = SystemColors.ControlText;
        _colorTable[KnownColors.TextMuted] = SystemColors.GrayText;
        _colorTable[KnownColors.TextSubtle] = SystemColors.ControlDark;
        // The danger color is a fixed RGB value and does not follow the system scheme.
        _colorTable[KnownColors.DangerColor] = Color.FromArgb(179, 38, 30);
        _colorTable[KnownColors.HoverBg] = AdjustBrightness(windowColorSys, 0.97f);
        _colorTable[KnownColors.TabOutline] = SystemColors.ControlDark;
        // The active tab fill matches the window background.
        _colorTable[KnownColors.TabActiveBg] = windowColorSys;
    }

    private static void InitBlackModeColors()
    {
        // Entries are copied from NC4DarkColors unless a line derives them. The accent overlay at
        // the end may replace some of them.
        _colorTable[KnownColors.BorderColor] = NC4DarkColors.BorderColor;
        _colorTable[KnownColors.ButtonBackColor] = NC4DarkColors.ButtonBackColor;
        var windowColor = NC4DarkColors.WindowColor;
        _colorTable[KnownColors.WindowColor] = windowColor;
        _colorTable[KnownColors.GridLineColor] = NC4DarkColors.GridLineColor;
        _colorTable[KnownColors.GridHeaderLineColor] = NC4DarkColors.ForeColor;
        _colorTable[KnownColors.GridInactive] = AdjustBrightness(windowColor, 0.94f);
        _colorTable[KnownColors.BackColorGroup] = windowColor;
        _colorTable[KnownColors.FocusLineColor] = NC4DarkColors.FocusLineColor;
        _colorTable[KnownColors.ForeColor] = NC4DarkColors.ForeColor;
        _colorTable[KnownColors.ForeColorLight] = NC4DarkColors.ForeColorLight;
        _colorTable[KnownColors.PrimaryButton] = NC4DarkColors.PrimaryButton;
        _colorTable[KnownColors.PrimaryButtonForeColor] = NC4DarkColors.PrimaryButtonForeColor;
        _colorTable[KnownColors.PrimaryButtonDisabled] = NC4DarkColors.PrimaryButtonDisabled;
        _colorTable[KnownColors.PrimaryButtonForeColorDisabled] = NC4DarkColors.PrimaryButtonForeColorDisabled;
        _colorTable[KnownColors.ButtonForeColor] = NC4DarkColors.ButtonForeColor;
        _colorTable[KnownColors.Button] = NC4DarkColors.Button;
        _colorTable[KnownColors.SelectColor] = NC4DarkColors.SelectColor;
        _colorTable[KnownColors.SelectForeColor] = NC4DarkColors.SelectForeColor;
        _colorTable[KnownColors.SelectColorInactive] = NC4DarkColors.SelectColorInactive;
        _colorTable[KnownColors.SelectForeColorInactive] = NC4DarkColors.SelectForeColorInactive;
        _colorTable[KnownColors.SeperateWindowColor] = NC4DarkColors.SeperateWindowColor;
        // The same HorizontalMenu color serves as the tab strip background, the title bar, and the
        // inactive tab and title bar fills.
        var navigationPaneBackground = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgroundGradientStart] = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgroundGradientMiddle] = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgrounGradientEnd] = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.NavigationPaneBorder] = Color.Black;
        // The separator is the toolstrip's dark separator color at half brightness.
        _colorTable[KnownColors.TabSeparatorLine] = AdjustBrightness(ProfessionalColors.SeparatorDark, 0.5f);
        _colorTable[KnownColors.TabBorder] = NC4DarkColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientStart] = NC4DarkColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientMiddle] = NC4DarkColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientEnd] = NC4DarkColors.HorizontalMenuInactive;
        // The active tab text is fixed white regardless of the tab fill.
        _colorTable[KnownColors.TabText] = Color.FromArgb(0xff, 0xff, 0xff);
        _colorTable[KnownColors.TabBorderInactive] = NC4DarkColors.HorizontalMenu;
        var inactiveTab = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.TabGradientStartInactive] = inactiveTab;
        _colorTable[KnownColors.TabGradientMiddleInactive] = inactiveTab;
        _colorTable[KnownColors.TabGradientEndInactive] = inactiveTab;
        // White text is kept if the inactive tab background is dark enough. Otherwise it is dimmed
        // so that it differs from the background by about 0.5 gray.
        _colorTable[KnownColors.TabTextInactive] = AutoAdjustBrigtness(Color.White, inactiveTab);

        _colorTable[KnownColors.TitleBarGradientStart] = navigationPaneBackground;
        _colorTable[KnownColors.TitleBarGradientMiddle] = navigationPaneBackground;
        _colorTable[KnownColors.TitleBarGradientEnd] = navigationPaneBackground;
        // Picks black or white from the title bar background's luminance.
        _colorTable[KnownColors.TitleBarText] = AutoTextColor(navigationPaneBackground);
        var inactiveTitleBar = NC4DarkColors.HorizontalMenu;
        _colorTable[KnownColors.TitleBarGradientStartInactive] = inactiveTitleBar;
        _colorTable[KnownColors.TitleBarGradientMiddleInactive] = inactiveTitleBar;
        _colorTable[KnownColors.TitleBarGradientEndInactive] = inactiveTitleBar;
        // The inactive title text is derived the same way as the inactive tab text, against the
        // inactive title bar color.
        _colorTable[KnownColors.TitleBarTextInactive] = AutoAdjustBrigtness(Color.White, inactiveTitleBar);

        // New Material accent tokens.
        _colorTable[KnownColors.AccentColor] = NC4DarkColors.AccentColor;
        // The foreground is derived from the palette's accent, so the contrast pairing holds even
        // without a Windows accent.
        _colorTable[KnownColors.AccentForeColor] = AccentForeground(NC4DarkColors.AccentColor);
        _colorTable[KnownColors.AccentColorStrong] = NC4DarkColors.AccentColorStrong;
        _colorTable[KnownColors.AccentSoft] = NC4DarkColors.AccentSoft;
        _colorTable[KnownColors.AccentSoft2] = NC4DarkColors.AccentSoft2;
        _colorTable[KnownColors.AccentLine] = NC4DarkColors.AccentLine;
        _colorTable[KnownColors.Divider] = NC4DarkColors.Divider;
        _colorTable[KnownColors.BorderStrong] = NC4DarkColors.BorderStrong;
        _colorTable[KnownColors.Surface2] = NC4DarkColors.Surface2;
        _colorTable[KnownColors.Surface3] = NC4DarkColors.Surface3;
        _colorTable[KnownColors.Text2] = NC4DarkColors.Text2;
        _colorTable[KnownColors.TextMuted] = NC4DarkColors.TextMuted;
        _colorTable[KnownColors.TextSubtle] = NC4DarkColors.TextSubtle;
        _colorTable[KnownColors.DangerColor] = NC4DarkColors.DangerColor;
        _colorTable[KnownColors.HoverBg] = NC4DarkColors.HoverBg;
        _colorTable[KnownColors.TabOutline] = NC4DarkColors.TabOutline;
        _colorTable[KnownColors.TabActiveBg] = NC4DarkColors.TabActiveBg;

        // Apply the Windows accent colour, if one is set.
        // Only affects accent tokens — the dark surface palette stays unchanged.
        if (ColorManager.WindowsAccent is Color winAccent)
        {
            // The prevalence levels are cumulative: level 1 adds the accent tokens and selection,
            // and level 2 also adds the pane border and active tab. Any lower value applies only
            // the two lines below.
            var prevalence = ColorManager.AccentPrevalence;
            // These two overrides apply at every prevalence level once a Windows accent exists.
            // This block must run after the palette assignments above, or those assignments would
            // overwrite it.
            _colorTable[KnownColors.AccentLine] = AdjustBrightness(winAccent, 1.2f);
            _colorTable[KnownColors.FocusLineColor] = winAccent;

            if (prevalence >= 1)
            {
                // Accent tokens and selection use the Windows accent;
                // text contrast adapts to accent luminance.
                _colorTable[KnownColors.AccentColor] = winAccent;
                _colorTable[KnownColors.AccentForeColor] = AccentForeground(winAccent);
                // The strong accent is 15% darker. For example, 200 × 0.85 gives 170.
                _colorTable[KnownColors.AccentColorStrong] = AdjustBrightness(winAccent, 0.85f);
                // The soft accents are derived by scaling the Windows accent, not copied from the
                // palette. Channels cap at 255, so a bright accent may clip toward white.
                _colorTable[KnownColors.AccentSoft] = AdjustBrightness(winAccent, 1.6f);
                _colorTable[KnownColors.AccentSoft2] = AdjustBrightness(winAccent, 1.4f);
                _colorTable[KnownColors.SelectColor] = winAccent;
            }
            // This block runs in addition to the level-1 block, so at level 2 both sets of
            // overrides apply.
            if (prevalence >= 2)
            {
                // Full prevalence: pane border, active-tab outline,
                // and active-tab fill also use the Windows accent.
                _colorTable[KnownColors.NavigationPaneBorder] = winAccent;
                // The same single accent color is written to all three keys.
                _colorTable[KnownColors.TabActiveBg] = winAccent;
                _colorTable[KnownColors.TabOutline] = winAccent;
            }
        }
    }

    /// <summary>
    /// Mirrors the dark routine's structure with NC4LightColors as the source. Changes to one
    /// routine usually need the same change in the other.
    /// </summary>
    private static void InitLightModeColors()
    {
        _colorTable[KnownColors.BorderColor] = NC4LightColors.BorderColor;
        _colorTable[KnownColors.ButtonBackColor] = NC4LightColors.ButtonBackColor;
        var windowColor = NC4LightColors.WindowColor;
        _colorTable[KnownColors.WindowColor] = windowColor;
        // The inactive grid color is the window color 2% darker. For a white window, 255 × 0.98
        // gives 249.
        _colorTable[KnownColors.GridInactive] = AdjustBrightness(windowColor, 0.98f);
        _colorTable[KnownColors.GridLineColor] = NC4LightColors.GridLineColor;
        _colorTable[KnownColors.GridHeaderLineColor] = NC4LightColors.GridLineColor;
        _colorTable[KnownColors.BackColorGroup] = windowColor;
        _colorTable[KnownColors.FocusLineColor] = NC4LightColors.FocusLineColor;
        _colorTable[KnownColors.ForeColor] = NC4LightColors.ForeColor;
        _colorTable[KnownColors.ForeColorLight] = NC4LightColors.ForeColorLight;
        _colorTable[KnownColors.PrimaryButton] = NC4LightColors.PrimaryButton;
        _colorTable[KnownColors.PrimaryButtonForeColor] = NC4LightColors.PrimaryButtonForeColor;
        _colorTable[KnownColors.PrimaryButtonDisabled] = NC4LightColors.PrimaryButtonDisabled;
        _colorTable[KnownColors.PrimaryButtonForeColorDisabled] = NC4LightColors.PrimaryButtonForeColorDisabled;
        _colorTable[KnownColors.ButtonForeColor] = NC4LightColors.ButtonForeColor;
        _colorTable[KnownColors.Button] = NC4LightColors.Button;
        _colorTable[KnownColors.SelectColor] = NC4LightColors.SelectColor;
        _colorTable[KnownColors.SelectForeColor] = NC4LightColors.SelectForeColor;
        _colorTable[KnownColors.SelectColorInactive] = NC4LightColors.SelectColorInactive;
        _colorTable[KnownColors.SelectForeColorInactive] = NC4LightColors.SelectForeColorInactive;
        _colorTable[KnownColors.SeperateWindowColor] = NC4LightColors.SeperateWindowColor;
        var navigationPaneBackground = NC4LightColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgroundGradientStart] = NC4LightColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgroundGradientMiddle] = NC4LightColors.HorizontalMenu;
        _colorTable[KnownColors.TabBackgrounGradientEnd] = NC4LightColors.HorizontalMenu;
        // The pane border and the tab text below are fixed (black and white), even in the light
        // palette.
        _colorTable[KnownColors.NavigationPaneBorder] = Color.Black;
        _colorTable[KnownColors.TabSeparatorLine] = AdjustBrightness(ProfessionalColors.SeparatorDark, 0.5f);
        _colorTable[KnownColors.TabBorder] = NC4LightColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientStart] = NC4LightColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientMiddle] = NC4LightColors.HorizontalMenuInactive;
        _colorTable[KnownColors.TabGradientEnd] = NC4LightColors.HorizontalMenuInactive;
        // The active tab text is white regardless of the HorizontalMenuInactive fill behind it.
        _colorTable[KnownColors.TabText] = Color.FromArgb(0xff, 0xff, 0xff);
        _colorTable[KnownColors.TabBorderInactive] = NC4LightColors.HorizontalMenu;
        var inactiveTab = NC4LightColors.HorizontalMenu;
        _colorTable[KnownColors.TabGradientStartInactive] = inactiveTab;
        _colorTable[KnownColors.TabGradientMiddleInactive] = inactiveTab;
        _colorTable[KnownColors.TabGradientEndInactive] = inactiveTab;
        // The auto-adjust dims white text when the inactive tab color is light. For example, a
        // background at gray 0.8 turns the text into (76, 76, 76).
        _colorTable[KnownColors.TabTextInactive] = AutoAdjustBrigtness(Color.White, inactiveTab);

        _colorTable[KnownColors.TitleBarGradientStart] = navigationPaneBackground;
        _colorTable[KnownColors.TitleBarGradientMiddle] = navigationPaneBackground;
        _colorTable[KnownColors.TitleBarGradientEnd] = navigationPaneBackground;
        // On a light title bar above 0.5 gray this yields black text. Otherwise it yields white.
        _colorTable[KnownColors.TitleBarText] = AutoTextColor(navigationPaneBackground);
        var inactiveTitleBar = NC4LightColors.HorizontalMenu;
        _colorTable[KnownColors.TitleBarGradientStartInactive] = inactiveTitleBar;
        _colorTable[KnownColors.TitleBarGradientMiddleInactive] = inactiveTitleBar;
        _colorTable[KnownColors.TitleBarGradientEndInactive] = inactiveTitleBar;
        _colorTable[KnownColors.TitleBarTextInactive] = AutoAdjustBrigtness(Color.White, inactiveTitleBar);

        // New Material accent tokens.
        _colorTable[KnownColors.AccentColor] = NC4LightColors.AccentColor;
        // A near-black foreground is chosen when the accent's gray level is 0.5 or more, and white
        // otherwise.
        _colorTable[KnownColors.AccentForeColor] = AccentForeground(NC4LightColors.AccentColor);
        _colorTable[KnownColors.AccentColorStrong] = NC4LightColors.AccentColorStrong;
        _colorTable[KnownColors.AccentSoft] = NC4LightColors.AccentSoft;
        _colorTable[KnownColors.AccentSoft2] = NC4LightColors.AccentSoft2;
        _colorTable[KnownColors.AccentLine] = NC4LightColors.AccentLine;
        _colorTable[KnownColors.Divider] = NC4LightColors.Divider;
        _colorTable[KnownColors.BorderStrong] = NC4LightColors.BorderStrong;
        _colorTable[KnownColors.Surface2] = NC4LightColors.Surface2;
        _colorTable[KnownColors.Surface3] = NC4LightColors.Surface3;
        _colorTable[KnownColors.Text2] = NC4LightColors.Text2;
        _colorTable[KnownColors.TextMuted] = NC4LightColors.TextMuted;
        _colorTable[KnownColors.TextSubtle] = NC4LightColors.TextSubtle;
        _colorTable[KnownColors.DangerColor] = NC4LightColors.DangerColor;
        _colorTable[KnownColors.HoverBg] = NC4LightColors.HoverBg;
        _colorTable[KnownColors.TabOutline] = NC4LightColors.TabOutline;
        _colorTable[KnownColors.TabActiveBg] = NC4LightColors.TabActiveBg;

        // Apply the Windows accent colour, if one is set.
        // Only affects accent tokens — the light surface palette stays unchanged.
        if (ColorManager.WindowsAccent is Color winAccent)
        {
            // Prevalence is checked with the same cumulative thresholds as in the dark routine.
            // These overrides must stay after the palette assignments so they win.
            var prevalence = ColorManager.AccentPrevalence;
            _colorTable[KnownColors.AccentLine] = AdjustBrightness(winAccent, 1.2f);
            _colorTable[KnownColors.FocusLineColor] = winAccent;

            if (prevalence >= 1)
            {
                // Same mapping as DarkMode: accent tokens and selection use the
                // Windows accent; contrast pair adapts to luminance.
                _colorTable[KnownColors.AccentColor] = winAccent;
                _colorTable[KnownColors.AccentForeColor] = AccentForeground(winAccent);
                _colorTable[KnownColors.AccentColorStrong] = AdjustBrightness(winAccent, 0.85f);
                _colorTable[KnownColors.AccentSoft] = AdjustBrightness(winAccent, 1.6f);
                _colorTable[KnownColors.AccentSoft2] = AdjustBrightness(winAccent, 1.4f);
                _colorTable[KnownColors.SelectColor] = winAccent;
            }
            // This block runs on top of the level-1 overrides and replaces the fixed black pane
            // border set earlier.
            if (prevalence >= 2)
            {
                // Full prevalence: pane border, active-tab outline,
                // and active-tab fill also use the Windows accent.
                _colorTable[KnownColors.NavigationPaneBorder] = winAccent;
                _colorTable[KnownColors.TabActiveBg] = winAccent;
                _colorTable[KnownColors.TabOutline] = winAccent;
            }
        }
    }
}
