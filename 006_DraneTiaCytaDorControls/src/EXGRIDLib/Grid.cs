// Stand-in for the Exontrol ExGrid ActiveX control's interop type (a host these machines lack):
// only the members the handlers call. The IID is a placeholder, not the control's.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    /// <summary>
    /// The grid that calls the owner-draw and unbound handlers (their Source argument). Colours are
    /// OLE colours (0x00BBGGRR).
    /// </summary>
    [Guid("3B55C1C8-A66B-48C5-8576-F7971BF50CF5")]
    [TypeIdentifier]
    [ComImport]
    public interface Grid
    {
        [DispId(-513)]
        uint BackColor
        {
            [DispId(-513)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(-514)]
        uint ForeColor
        {
            [DispId(-514)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        uint SelForeColor
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        Columns Columns
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        IItems Items
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
