using System;

namespace DraneTia.Shared.Utility
{
    /// <summary>
    /// Provides access to a single instance of a given type.
    /// </summary>
    /// <typeparam name="T">The type of hte instance to enforce a singleton on.</typeparam>
    /// <remarks>
    /// <para>
    /// This class provides access to a single instance of a given type. When accessed,
    /// the <see cref="Instance"/> is created if it doesn't exist and then it is returned.
    /// 
    /// If a class needs to auto dispose itself when the application is closing, add an
    /// event handler to the <see cref="AppDomain.ProcessExit"/> event provider in the constructor.
    /// </para>
    /// </remarks>
    public static class Singleton<T> where T : class
    {
        private static object _createLock;
        /// <summary>
        /// volatile makes the fully constructed instance visible to threads that skip the lock on
        /// the first check.
        /// </summary>
        private static volatile T _instance;

        /// <summary>
        /// Initializes a new instance of the<see cref="Singleton&lt;T&gt;"/> class.
        /// </summary>
        static Singleton()
        {
            _createLock = new object();
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_createLock)
                    {
                        // The second check under the lock stops two threads that both saw null
                        // from creating two instances.
                        if (_instance == null)
                        {
                            // Passing true allows non-public parameterless constructors, such as
                            // the private one of TempFileManager. Each closed T has its own static
                            // fields, so there is one instance per type.
                            _instance = Activator.CreateInstance(typeof(T), true) as T;
                        }
                    }
                }
                return _instance;
            }
        }
    }
}
