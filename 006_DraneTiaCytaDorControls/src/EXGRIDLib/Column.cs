// Stand-in for the Exontrol ExGrid ActiveX control's interop type (a host these machines lack):
// only the members the handlers call. The IID is a placeholder, not the control's.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    /// <summary>
    /// A grid column. FormatLevel is empty for a plain column; "caption/(1,2)" draws columns 1 and
    /// 2 side by side in one cell.
    /// </summary>
    [Guid("DA83512D-60B4-4EC6-B445-6F0CF84EB0DC")]
    [TypeIdentifier]
    [ComImport]
    public interface Column
    {
        [DispId(30)]
        AlignmentEnum Alignment
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(52)]
        string FormatLevel
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
