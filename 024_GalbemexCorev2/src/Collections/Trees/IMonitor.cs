namespace Galbemex.Core.v2.Collections.Trees
{
    /// <summary>
    /// Implementer of this must take care of event tracking and safe locking since callbacks will come from various sources.
    /// It is intended that you can combine several events into one processing job, which is done in the 'ProcessingCompleted' method.
    /// as well as several independent sources in the client, each calling the StartJob method on the treemonitors single instance.
    /// </summary>
    public interface IMonitor<Leaf>
    {
        /// <summary>
        /// A monitor is bound to and released from a tree through these two calls. Tree exposes the
        /// tree being watched. Callbacks may arrive from several sources.
        /// </summary>
        void Attach(ITree<Leaf> tree);
        void Detach(ITree<Leaf> tree);
        /// <summary>
        /// This method will be consulted when an event is generated.
        /// </summary>
        /// <param name="path">Path that has changed</param>
        /// <param name="aSubPath">True when 'path' corresponds to a tree within the attached tre</param>
        bool IsInteresting(string path, bool aSubPath);
        /// <summary>
        /// Event callback. Make sure to perform required locking within this method
        /// </summary>
        void Notify(TreeEvent<Leaf> tevent);
        ITree<Leaf> Tree { get; }
    }
}
