namespace Galbemex.Core.v2.Text {
    /// <summary>
    /// A way to evaluate boolean expressions
    /// </summary>
    public interface IConditionEvaluator {
        /// <summary>
        /// Returns false, but doesn't throw any exceptions if something goes wrong during evaluation.
        /// </summary>
        bool Evaluate (string expression);
    }
}
