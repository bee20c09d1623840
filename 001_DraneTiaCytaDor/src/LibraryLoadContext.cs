using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace DraneTia.CytaDor
{
    // Load-context for the DraneTia libraries directory, with a probe list
    // instead of a single root. Further directories are added as assemblies are
    // loaded from them, and dependencies resolve from any of those directories.
    internal sealed class LibraryLoadContext : AssemblyLoadContext
    {
        // These libraries are allowed to replace the framework's own copy, but
        // only when their home really is this directory.
        private static readonly HashSet<string> _shimOverrides = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "System.Web",
        };

        private readonly string _librariesPath;
        private readonly List<string> _probeDirectories = new List<string>();
        private readonly object _sync = new object();

        public LibraryLoadContext(string librariesPath) : base(isCollectible: false)
        {
            _librariesPath = librariesPath;
            AddProbeDirectory(librariesPath);
        }

        // Registers another directory to probe; directories already known are ignored.
        internal void AddProbeDirectory(string directory)
        {
            // A null or empty directory is ignored, so it never becomes a probe entry.
            if (string.IsNullOrEmpty(directory)) { return; }
            lock (_sync)
            {
                foreach (string existing in _probeDirectories)
                {
                    // Comparison ignores case, matching Windows paths; the same folder in another
                    // case is probed once.
                    if (string.Equals(existing, directory, StringComparison.OrdinalIgnoreCase)) { return; }
                }
                _probeDirectories.Add(directory);
            }
            // Traced outside the lock so logging never holds up other probes.
            BridgeTrace.Write($"LibraryLoadContext: also probing '{directory}'");
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            string simpleName = assemblyName.Name;
            // An override only applies when the file sits in the first libraries directory; later
            // probe directories are not consulted for it.
            if (_shimOverrides.Contains(simpleName))
            {
                string candidate = Path.Combine(_librariesPath, simpleName + ".dll");
                if (File.Exists(candidate)) { return LoadFromAssemblyPath(candidate); }
            }
            // Framework assemblies come from the shared runtime. Defining one here
            // as well would make the application's assemblies see a second
            // identity for it.
            if (IsFrameworkAssembly(simpleName)) { return null; }
            // Directories are tried in the order added, so the first libraries directory wins when
            // two hold the same file name.
            return ProbeForAssembly(simpleName);
        }

        internal Assembly ResolveFromLibrariesByPath(AssemblyName assemblyName)
        {
            // Called from the Default context's fallback, so shim and framework rules are skipped
            // and any name is probed.
            return ProbeForAssembly(assemblyName.Name);
        }

        private Assembly ProbeForAssembly(string simpleName)
        {
            string[] directories;
            // The list is copied under the lock so loading, which may re-enter AddProbeDirectory,
            // runs without holding it.
            lock (_sync) { directories = _probeDirectories.ToArray(); }
            foreach (string directory in directories)
            {
                string candidate = Path.Combine(directory, simpleName + ".dll");
                if (File.Exists(candidate)) { return LoadFromAssemblyPath(candidate); }
            }
            // Null tells the runtime to continue its own resolution.
            return null;
        }

        private static bool IsFrameworkAssembly(string name)
        {
            // A prefix test, so any library named "System.Something" is also treated as framework
            // and never loaded from the libraries.
            return name.StartsWith("System.", StringComparison.OrdinalIgnoreCase)
                || name.StartsWith("Microsoft.", StringComparison.OrdinalIgnoreCase)
                || name.Equals("netstandard", StringComparison.OrdinalIgnoreCase)
                || name.Equals("mscorlib", StringComparison.OrdinalIgnoreCase);
        }
    }
}
