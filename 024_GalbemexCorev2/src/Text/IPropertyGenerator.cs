namespace Galbemex.Core.v2.Text {
    /// <summary>
    ///  to generate prop
    /// </summary>
    public interface IPropertyGenerator {
        /// <summary>
        /// to generate prop
        /// </summary>
        IPropertyGenerator Proxy {
            get;
        }
        /// <summary>
        /// Prepares the generator before Evaluate or GetString are used.
        /// </summary>
        void Initialize();
        /// <summary>
        /// Returns the given value after evaluation by this generator.
        /// </summary>
        string Evaluate(string value);
        string GetDefaultPrefix();
        string GetPrefix();

        IStringSettings GetSettings();

        string GetString(string name);
        void SetString(string name, string value);

    }
}
