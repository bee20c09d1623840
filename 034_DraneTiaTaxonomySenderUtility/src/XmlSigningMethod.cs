namespace DraneTia.TaxonomySender.Utility
{
    /// <summary>
    /// Describes the method of XML signing.
    /// </summary>
    public enum XmlSigningMethod
    {
        /// <summary>
        /// Indicates an enveloped XML signature.
        /// </summary>
        Enveloped,

        /// <summary>
        /// Indicates an enveloping XML signature.
        /// </summary>
        Enveloping,

        /// <summary>
        /// Indicates an detached XML signature.
        /// </summary>
        Detached
    }
}
