namespace Galbemex.DalsaLor
{
    /// <summary>
    /// Settings for the DalsaLor client. The API key is supplied per-call.
    /// </summary>
    public sealed class DalsaLorSetting
    {
        public string BaseAddress { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
