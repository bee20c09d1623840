namespace Galbemex.Core.v2.Collections.Trees
{
    /// <summary>
    /// Implement this interface if your value set can be joined with another.
    /// </summary>
    public interface IJoinable<Leaf>
    {
        /// <summary>
        /// <para>
        /// Each merged keyset will call Join as needed. When the value exists 
        /// locally, the wanted value is passed in as an argument. When
        /// the local value is not set, Join is still expected to handle the value.
        /// </para>
        /// <para>
        /// If this method returns false, the client will resort 
        /// to using the new value for the current key, should the package
        /// have a conflict for the same key.
        /// </para>
        /// <para>
        /// Thus, you should implement Join to return false
        /// if null equates with inability to join.
        /// </para>
        /// </summary>
        /// <param name="rhs">The wanted value</param>
        /// <returns>False if it was not possible to join</returns>
        bool Join(Leaf rhs);
    }
}
