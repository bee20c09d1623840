// Stand-in for .NET's System.Runtime.Loader.AssemblyLoadContext on .NET Framework/Mono, which have
// no load contexts (the bridge in 001 is a .NET 10 host; its net48 build runs here under Mono).
// Only what 001 calls: LoadFromAssemblyPath, the Load override, Default and its Resolving event.
// All contexts share the one AppDomain: a context's Load and Default.Resolving are asked, in that
// order, when the runtime cannot resolve an assembly itself.
using System.Collections.Generic;
using System.Reflection;

namespace System.Runtime.Loader
{
    public class AssemblyLoadContext
    {
        private static readonly List<AssemblyLoadContext> _contexts = new List<AssemblyLoadContext>();

        static AssemblyLoadContext()
        {
            Default = new AssemblyLoadContext();
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        protected AssemblyLoadContext(bool isCollectible = false)
        {
            if (Default != null)
            {
                lock (_contexts) _contexts.Add(this);
            }
        }

        /// <summary>The context of the application's own assemblies.</summary>
        public static AssemblyLoadContext Default { get; }

        /// <summary>Raised on the default context for an assembly that nothing else resolves.</summary>
        public event Func<AssemblyLoadContext, AssemblyName, Assembly> Resolving;

        public Assembly LoadFromAssemblyPath(string assemblyPath)
        {
            if (!IO.Path.IsPathRooted(assemblyPath))
                throw new ArgumentException("The path must be absolute.", nameof(assemblyPath));
            return Assembly.LoadFrom(assemblyPath);
        }

        /// <summary>Resolves a dependency of the assemblies in this context; null leaves it to the runtime.</summary>
        protected virtual Assembly Load(AssemblyName assemblyName)
        {
            return null;
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name);
            AssemblyLoadContext[] contexts;
            lock (_contexts) contexts = _contexts.ToArray();
            foreach (AssemblyLoadContext context in contexts)
            {
                Assembly assembly = context.Load(name);
                if (assembly != null)
                    return assembly;
            }
            Func<AssemblyLoadContext, AssemblyName, Assembly> resolving = Default.Resolving;
            if (resolving != null)
            {
                foreach (Func<AssemblyLoadContext, AssemblyName, Assembly> handler in resolving.GetInvocationList())
                {
                    Assembly assembly = handler(Default, name);
                    if (assembly != null)
                        return assembly;
                }
            }
            return null;
        }
    }
}
