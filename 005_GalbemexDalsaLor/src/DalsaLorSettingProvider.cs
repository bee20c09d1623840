namespace Galbemex.DalsaLor
{
    /// <summary>
    /// Helper class that returns default settings in one place. The caller can then adjust them as needed.
    /// </summary>
    public static class DalsaLorSettingProvider
    {
        /// <summary>
        /// Returns a new instance each call, so callers can change it without affecting others.
        /// </summary>
        public static DalsaLorSetting GetDefaultDalsaLorSetting()
        {
            return new DalsaLorSetting
            {
                BaseAddress = "https://api.mijnwefact.nl/v2/",
                RequestTimeout = TimeSpan.FromSeconds(180),
            };
        }
    }
}
