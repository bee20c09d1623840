/*
 * Reports the executing assembly's location as a file URI and its version, a constant false for
 * the global cache, and the process's full current directory.
 */
using System.IO;
using System.Reflection;

namespace DraneTia.CytaDor;

public class ComLibInformation
{
    public string CodeBase
    {
        get { return new Uri(Assembly.GetExecutingAssembly().Location).AbsoluteUri; }
    }

    public string Version
    {
        get { return Assembly.GetExecutingAssembly().GetName().Version!.ToString(); }
    }

    public bool GlobalAssemblyCache
    {
        get { return false; }
    }

    public string CurrentDirectory
    {
        get { return Path.GetFullPath("."); }
    }
}
