namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Text;

    /// <summary>
    /// Provides method.
    /// </summary>
    public static class StringUtility
    {
        #region Public methods

        /// <summary>
        /// Base64 encode a <see cref="string" />
        /// </summary>
        /// <param name="text">The text</param>
        /// <returns>Returns the encoded <see cref="string" />.</returns>
        public static string ToBase64(string text)
        {
            // Null is rejected; an empty string gives an empty result.
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Base64 decodes a <see cref="string" />
        /// </summary>
        /// <param name="encoded">The encoded <see cref="string" />.</param>
        /// <returns>A base64 decoded <see cref="string" />.</returns>
        public static string FromBase64(string encoded)
        {
            if (encoded == null)
            {
                throw new ArgumentNullException("encoded");
            }

            // Throws FormatException when the input is not valid Base64. Together with ToBase64 it
            // round-trips any string through UTF-8.
            byte[] data = Convert.FromBase64String(encoded);

            return Encoding.UTF8.GetString(data);
        }
        #endregion
    }
}
