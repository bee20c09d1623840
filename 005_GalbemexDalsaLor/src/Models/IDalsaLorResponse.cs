namespace Galbemex.DalsaLor.Models
{
    /// <summary>
    /// Contract shared by all DalsaLor v2 API responses.
    /// Every response carries a status field and an optional list of error strings.
    /// </summary>
    internal interface IDalsaLorResponse
    {
        /// <summary>
        /// Read case-insensitively and success only when it equals "success".
        /// </summary>
        string Status { get; }
        IList<string> Errors { get; }
    }
}
