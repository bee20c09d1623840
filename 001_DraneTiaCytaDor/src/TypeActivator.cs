/*
 * Finds types by name across a registered list of assemblies and constructs them by reflection.
 * LoadAssembly registers assemblies either from a file or by display name. A file load creates or
 * extends a LibraryLoadContext, and the static constructor hooks the Default context's Resolving
 * event so that its directories also serve as a fallback there. GetType searches the registered
 * assemblies in order, then Type.GetType, and caches hits. CreateInstance tries progressively
 * looser constructor matching and wraps Control results in a ControlProxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace DraneTia.CytaDor
{
    public static class TypeActivator
    {
        /// <summary>
        /// Searched in order by GetType and IsAssemblyLoaded; seeded with two assemblies and
        /// appended only by LoadAssembly, which adds an assembly only when no entry has the same
        /// simple name.
        /// </summary>
        private static List<Assembly> _assemblies;

        // Library load-context, created when the first assembly is loaded from a file,
        // so that the libraries' own assemblies are loaded only once.
        private static LibraryLoadContext _libraryLoadContext;

        // Guards against re-entrant resolution: loading an assembly from its path
        // may itself trigger the Default-context Resolving event for the same name.
        [ThreadStatic] private static HashSet<string> _resolvingNames;

        // Type-name lookup cache. Append-only and accessed under a lock on itself.
        private static readonly Dictionary<string, Type> _typeCache
            = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// EnsureBaseDirectory runs first so that the trace written at the end reports the repaired
        /// base directory.
        /// </summary>
        static TypeActivator()
        {
            EnsureBaseDirectory();
            _assemblies = new List<Assembly>
            {
                typeof(DraneTia.CytaDor.ComLibInformation).Assembly, // CytaDor
                typeof(Control).Assembly, // System.Windows.Forms
            };
            // Fallback for assemblies the Default context cannot find: they are probed
            // in the library directories. Returning null lets the runtime do its normal thing.
            AssemblyLoadContext.Default.Resolving += OnDefaultContextResolving;
            BridgeTrace.Write($"TypeActivator initialized; BaseDirectory='{AppContext.BaseDirectory}'");
        }

        // When hosted through COM the base directory may be empty; it is then set to
        // the directory of this assembly.
        private static void EnsureBaseDirectory()
        {
            try
            {
                // A non-empty base directory is left alone; when one is set, a trailing separator
                // is appended, matching the usual form of AppContext.BaseDirectory.
                if (!string.IsNullOrEmpty(AppContext.BaseDirectory)) { return; }
                string dir = Path.GetDirectoryName(typeof(TypeActivator).Assembly.Location);
                if (!string.IsNullOrEmpty(dir))
                {
                    AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", dir + Path.DirectorySeparatorChar);
                    BridgeTrace.Write($"AppContext.BaseDirectory was empty (comhost); set to '{dir}'");
                }
            }
            catch { /* best-effort */ }
        }

        private static Assembly OnDefaultContextResolving(AssemblyLoadContext context, AssemblyName assemblyName)
        {
            // Until LoadAssembly has loaded something from a file there are no library
            // directories, so returning null leaves the runtime's normal failure in place.
            if (_libraryLoadContext == null) { return null; }
            string name = assemblyName.Name;
            // The field is ThreadStatic, so each thread creates its own set lazily; a field
            // initializer would run for only one thread.
            var resolving = _resolvingNames ?? (_resolvingNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase));
            // A name already being resolved on this thread yields null instead of recursing; the
            // finally block removes it, so a later request for the same name is tried again.
            if (!resolving.Add(name)) { return null; }
            try
            {
                // This goes straight to directory probing and skips the framework-name filter and
                // the shim check that LibraryLoadContext.Load applies.
                Assembly asm = _libraryLoadContext.ResolveFromLibrariesByPath(assemblyName);
                if (BridgeTrace.Enabled)
                {
                    BridgeTrace.Write($"Default.Resolving: '{name}' -> " + (asm != null ? "loaded from libraries" : "NOT FOUND"));
                }
                return asm;
            }
            catch (Exception ex)
            {
                BridgeTrace.Write($"Default.Resolving: '{name}' FAILED", ex);
                // Failures become null so that the runtime continues as if the assembly had not
                // been found.
                return null;
            }
            finally
            {
                resolving.Remove(name);
            }
        }

        public static object CreateInstance(string name)
        {
            // Casting null to object[] selects the params overload with a null array instead of an
            // array holding one null element.
            return CreateInstance(name, (object[])null);
        }

        public static object CreateInstance(string name, params object[] parameters)
        {
            // GetType throws TypeLoadException for an unknown name before any constructor is
            // tried.
            object rtn = CreateTypeInstance(GetType(name), parameters);
            // Control-derived instances are returned wrapped in a ControlProxy.
            if (rtn is Control)
            {
                return new ControlProxy(rtn);
            }
            return rtn;
        }

        // Activates a type: first with the exact constructor match, then with optional
        // parameter binding, and finally with a constructor whose parameters the
        // arguments can be coerced to.
        private static object CreateTypeInstance(Type type, object[] parameters)
        {
            try
            {
                try
                {
                    return Activator.CreateInstance(type, parameters);
                }
                catch (MissingMethodException)
                {
                    // With no arguments there is nothing to bind optionally or coerce, so the
                    // original MissingMethodException is rethrown.
                    if (parameters == null || parameters.Length == 0) { throw; }
                    try
                    {
                        // OptionalParamBinding lets a shorter argument list match a public
                        // constructor whose trailing parameters are optional.
                        return Activator.CreateInstance(type, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.OptionalParamBinding, null, parameters, null);
                    }
                    catch (MissingMethodException)
                    {
                        object instance = TryCreateWithCoercion(type, parameters);
                        // A bare throw here rethrows the second MissingMethodException, the one
                        // from optional binding.
                        if (instance == null) { throw; }
                        return instance;
                    }
                }
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                BridgeTrace.Write($"CreateInstance '{type.FullName}' ctor FAILED", ex.InnerException);
                // The new exception carries only the text of the chain; the original exception is
                // not attached as InnerException.
                throw new Exception($"Constructor of '{type.FullName}' failed: {DescribeException(ex.InnerException)}");
            }
        }

        /// <summary>
        /// Public constructors are tried in GetConstructors order, and the first one wins whose
        /// supplied arguments all coerce and whose remaining parameters are all optional. Example:
        /// args ("5") against (int count, bool flag = false) turns "5" into 5 and fills flag with
        /// its default, false.
        /// </summary>
        private static object TryCreateWithCoercion(Type type, object[] args)
        {
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                ParameterInfo[] ps = ctor.GetParameters();
                // A constructor with fewer parameters than arguments cannot take them all.
                if (ps.Length < args.Length) { continue; }
                bool acceptable = true;
                for (int i = args.Length; i < ps.Length && acceptable; i++) { acceptable = ps[i].IsOptional; }
                if (!acceptable) { continue; }
                object[] outArgs = new object[ps.Length];
                for (int i = 0; i < ps.Length && acceptable; i++)
                {
                    // The loop stops at the first argument that fails to coerce, because the
                    // condition tests acceptable.
                    if (i < args.Length) { acceptable = TryCoerce(args[i], ps[i].ParameterType, out outArgs[i]); }
                    else { outArgs[i] = ps[i].DefaultValue; }
                }
                if (acceptable) { return ctor.Invoke(outArgs); }
            }
            return null;
        }

        private static bool TryCoerce(object value, Type target, out object result)
        {
            result = value;
            if (value == null)
            {
                // Null fits reference types and Nullable<T> only; null against int fails, and null
                // against int? succeeds.
                return !target.IsValueType || Nullable.GetUnderlyingType(target) != null;
            }
            Type effective = Nullable.GetUnderlyingType(target) ?? target;
            // A value that already has the target type is kept unchanged.
            if (effective.IsInstanceOfType(value)) { return true; }
            try
            {
                // Enums are built from a number: "2" gives the member with value 2, while a name
                // string such as "Left" makes ToInt32 throw, which leads to false.
                if (effective.IsEnum) { result = Enum.ToObject(effective, Convert.ToInt32(value, CultureInfo.InvariantCulture)); return true; }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(effective))
                {
                    // Conversion uses invariant culture, so "3.5" becomes 3.5 as a double; "abc"
                    // to int throws and is reported as not coercible.
                    result = Convert.ChangeType(value, effective, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch { /* not coercible */ }
            return false;
        }

        // Joins the type and message of the exception and all its inner exceptions,
        // so that a failed activation can be diagnosed.
        private static string DescribeException(Exception ex)
        {
            var sb = new StringBuilder();
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (sb.Length > 0) { sb.Append(" --> "); }
                // Produces text such as "Exception: outer --> IOException: inner", outermost
                // first.
                sb.Append(current.GetType().Name).Append(": ").Append(current.Message);
            }
            return sb.ToString();
        }

        public static object CreateInstance(string name, ArrayList parameters)
        {
            object[] p = new object[parameters.Count];
            // The list is copied into an array so that it goes through the params overload and its
            // ControlProxy wrapping.
            parameters.CopyTo(p);
            return CreateInstance(name, p);
        }

        public static void LoadAssembly(string assemblyRef, string[] searchLocations)
        {
            if (assemblyRef == null) { throw new ArgumentNullException("assembly"); }

            Assembly newAssembly = null;
            string dllfile;
            // IsFile decides between a path load and a display-name load; an invalid path string
            // falls through to the display-name branch.
            if (IsFile(assemblyRef, searchLocations, out dllfile))
            {
                // Ensure the path-based context exists for this libraries dir, then load the
                // assembly from its path.
                string libdir = Path.GetDirectoryName(Path.GetFullPath(dllfile));
                // The first file load creates the context rooted at that file's directory; later
                // loads add their directories to the probe list, where duplicates are ignored.
                if (_libraryLoadContext == null && !string.IsNullOrEmpty(libdir))
                {
                    _libraryLoadContext = new LibraryLoadContext(libdir);
                }
                else if (_libraryLoadContext != null)
                {
                    _libraryLoadContext.AddProbeDirectory(libdir);
                }
                try
                {
                    // The probe directory is registered even when an assembly with the same simple
                    // name is already in the list and the load itself is skipped.
                    if (!IsAssemblyLoaded(AssemblyName.GetAssemblyName(dllfile)))
                    {
                        newAssembly = LoadAssemblyFromFile(dllfile);
                        BridgeTrace.Write($"LoadAssembly: '{assemblyRef}' loaded from '{dllfile}'");
                    }
                }
                catch (BadImageFormatException ex)
                {
                    // The runtime refused the assembly; report it with a readable description.
                    string description = DescribeRejectedAssembly(dllfile, ex);
                    BridgeTrace.Write($"LoadAssembly: '{dllfile}' REJECTED", ex);
                    // The rethrown exception keeps the file path and the runtime's exception as
                    // its inner exception.
                    throw new BadImageFormatException(description, dllfile, ex);
                }
            }
            else if (!IsAssemblyLoaded(new AssemblyName(assemblyRef)))
            {
                // Display name, no file: resolve from the Default context.
                newAssembly = Assembly.Load(assemblyRef);
                BridgeTrace.Write($"LoadAssembly: '{assemblyRef}' loaded by display name");
            }

            if (newAssembly != null) { _assemblies.Add(newAssembly); }
        }

        private static string DescribeRejectedAssembly(string path, Exception ex)
        {
            bool invisible;
            // The message is cleaned before use, and the flag records whether any characters had
            // to be replaced.
            string message = StripInvisible(ex.Message, out invisible);
            StringBuilder text = new StringBuilder();
            text.Append("The .NET runtime refuses the assembly '").Append(path).Append("'. ");
            text.Append(message);
            // Explanatory text is added when the message held invisible characters or mentions
            // "Enclosing type".
            if (invisible || message.IndexOf("Enclosing type", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                text.Append(" The type names in this assembly are not printable characters, which is what an ");
                text.Append("obfuscator that only supports .NET Framework leaves behind (ConfuserEx and its forks). ");
                text.Append("No .NET 10 host can load such an assembly; it has to be rebuilt without that protection.");
            }
            return text.ToString();
        }

        private static string StripInvisible(string text, out bool hadInvisible)
        {
            hadInvisible = false;
            if (string.IsNullOrEmpty(text)) { return text; }
            StringBuilder clean = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '\r' || c == '\n' || c == '\t') { clean.Append(' '); continue; }
                UnicodeCategory category = char.GetUnicodeCategory(c);
                if (char.IsControl(c) || category == UnicodeCategory.Format)
                {
                    hadInvisible = true;
                    clean.Append('?');
                }
                else
                {
                    clean.Append(c);
                }
            }
            return clean.ToString();
        }

        internal static Type GetType(string typeName)
        {
            // Only the lookup is done under the lock, so two threads can search for the same name
            // at once, and the last write wins.
            lock (_typeCache)
            {
                if (_typeCache.TryGetValue(typeName, out Type cached))
                {
                    return cached;
                }
            }

            Type foundType = null;

            // The first assembly in list order that has the type wins, so the seeded assemblies
            // take precedence over later loads.
            foreach (Assembly assembly in _assemblies)
            {
                foundType = assembly.GetType(typeName, throwOnError: false, ignoreCase: true);
                if (foundType != null) { break; }
            }
            if (foundType == null)
            {
                // Type.GetType also handles assembly-qualified names, which the per-assembly
                // search does not resolve.
                foundType = Type.GetType(typeName, throwOnError: false, ignoreCase: true);
            }

            // Misses are not cached, so a name that failed becomes findable once its assembly is
            // loaded.
            if (foundType != null)
            {
                lock (_typeCache) { _typeCache[typeName] = foundType; }
                return foundType;
            }

            StringBuilder assemblyNames = new StringBuilder();
            foreach (Assembly a in _assemblies)
            {
                if (assemblyNames.Length > 0) { assemblyNames.Append(", "); }
                assemblyNames.Append(a.GetName().Name);
            }
            string diag = $"Type '{typeName}' not found in the {_assemblies.Count} loaded assemblies ({assemblyNames}). Load the owning assembly first (load_dotnet_assembly).";
            BridgeTrace.Write($"GetType MISS: {diag}");
            throw new TypeLoadException(diag);
        }

        private static Assembly LoadAssemblyFromFile(string assemblyFile)
        {
            // LoadAssembly creates the context before loading, so Assembly.LoadFrom is used only
            // when no library directory could be derived.
            if (_libraryLoadContext != null)
            {
                return _libraryLoadContext.LoadFromAssemblyPath(Path.GetFullPath(assemblyFile));
            }
            return Assembly.LoadFrom(assemblyFile);
        }

        private static bool IsAssemblyLoaded(AssemblyName assemblyName)
        {
            foreach (Assembly asm in _assemblies)
            {
                // Only simple names are compared, case-sensitively and ignoring version, so a
                // second version of a loaded assembly is never added.
                if (asm.GetName().Name == assemblyName.Name) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Candidate paths are tried in order: a rooted path as given, each search location
        /// resolved against the current directory, then this assembly's directory. fullPath is null
        /// whenever false is returned.
        /// </summary>
        private static bool IsFile(string assemblyRef, string[] searchLocations, out string fullPath)
        {
            try
            {
                if (Path.IsPathRooted(assemblyRef))
                {
                    fullPath = assemblyRef;
                    if (File.Exists(assemblyRef)) { return true; }
                    fullPath = null;
                    return false;
                }
                if (searchLocations != null)
                {
                    foreach (string location in searchLocations)
                    {
                        fullPath = Path.Combine(Path.GetFullPath(location), assemblyRef);
                        if (File.Exists(fullPath)) { return true; }
                    }
                }

                fullPath = Path.Combine(GetAssembyPath(), assemblyRef);
                if (File.Exists(fullPath)) { return true; }
                fullPath = null;
                return false;
            }
            catch (ArgumentException)
            {
                fullPath = null;
                return false;
            }
        }

        private static string GetAssembyPath()
        {
            // Directory of this assembly, not the current directory.
            return Path.GetDirectoryName(typeof(TypeActivator).Assembly.Location);
        }
    }
}
