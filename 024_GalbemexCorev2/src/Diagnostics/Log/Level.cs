/*
 * Orders log severities by number, so a higher value is more severe. Off at int.MaxValue sits
 * above every level, and All at 0 sits below every level.
 */
namespace Galbemex.Core.v2.Diagnostics.Log {
    public enum Level {
        Off = int.MaxValue,   //2147483647
        Emergency = 2048,
        Fatal = 1024,
        Severe = 512,
        Error = 256,
        Important = 192,
        Warning = 128,
        Info = 64,
        Debug = 32,
        Fine = 16,
        Trace = 8,
        Finer = 4,
        Verbose = 2,
        Finest = 1,
        All = 0
    }
}
