using System.Text;

namespace DraneTia.CytaDor;

/// <summary>
/// Static trace sink shared by the bridge; the path is resolved once per process, so changing the
/// variable needs a host restart.
/// </summary>
static class BridgeTrace
{
    // Set this environment variable (HKCU\Environment, or set before launching
    // the host) to a path or directory to turn on trace logging.
    internal const string EnvVarName = "CYTADOR_BRIDGE_TRACE";

    static readonly object _gate = new object();

    static readonly string? _path = InitPath();

    internal static bool Enabled => _path != null;

    static string? InitPath()
    {
        try
        {
            string? path = Environment.GetEnvironmentVariable(EnvVarName);
            if (string.IsNullOrWhiteSpace(path))
                return null;

            // An existing directory gets a fixed file name inside it; anything else is used as a
            // file path as given.
            if (Directory.Exists(path))
                path = Path.Combine(path, "cytador-bridge.log");

            // Probe the location now so a bad path fails fast (once) instead of
            // silently on every Write.
            File.AppendAllText(path, string.Empty);
            return path;
        }
        catch
        {
            // Tracing must never take down the host.
            return null;
        }
    }

    internal static void Write(string message)
    {
        if (_path == null)
            return;

        try
        {
            // Serialises appends so lines from different threads never interleave in the file.
            lock (_gate)
            {
                File.AppendAllText(_path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" +
                    Environment.CurrentManagedThreadId + "] " + message + Environment.NewLine);
            }
        }
        catch
        {
            // Tracing must never take down the host.
        }
    }

    /// <summary>
    /// Flattens the whole inner-exception chain onto one line, e.g. "msg --&gt;
    /// TargetInvocationException: ... --&gt; InvalidCastException: ...".
    /// </summary>
    internal static void Write(string message, Exception ex)
    {
        // Checked before building the string so disabled tracing costs no allocation.
        if (_path == null)
            return;

        StringBuilder sb = new StringBuilder(message);
        for (Exception? e = ex; e != null; e = e.InnerException)
            sb.Append(" --> ").Append(e.GetType().Name).Append(": ").Append(e.Message);
        Write(sb.ToString());
    }
}
