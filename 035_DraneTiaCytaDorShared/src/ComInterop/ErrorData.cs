using System.Runtime.InteropServices;

namespace DraneTia.CytaDor.Shared.ComInterop
{
    /// <summary>
    /// The error the host shows after a failed call; a plug-in's HandleError fills it.
    /// </summary>
    [ComVisible(true)]
    public class ErrorData
    {
        public int ErrorNumber { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
    }
}
