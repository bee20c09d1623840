namespace Galbemex.Licensing.Client
{
    /// <summary>
    /// Values describing the result of license check - online, offline or offline when server is unavailable.
    /// </summary>
    public enum ResultTypes : byte
    {
        /// <summary>
        /// Result from offline license file.
        /// </summary>
        Offline = 1,
        /// <summary>
        /// Result refreshed online.
        /// </summary> 
        Online,
        ///<summary>
        /// Result from the offline license file when Galbemex Licensing web service is unavailable.
        ///</summary>
        OfflineServerUnavailable
    }
}
