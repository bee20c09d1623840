namespace Galbemex.Core.v2.Threading
{
    /// <summary>
    /// NamedLockObject, a class containing such an object is pretty self explanatory
    /// </summary>
    public class NamedLockObject
    {
        /// <summary>
        /// Construct the lock with a given name
        /// </summary>
        /// <param name="name">The name of the lock</param>
        public NamedLockObject(string name)
        {
            // The name is only used by ToString, so it shows up in LockGuard timeout messages.
            this.Name = name;
        }

        /// <summary>
        /// Get the name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Override ToString to return the name
        /// </summary>
        /// <returns>The name</returns>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
