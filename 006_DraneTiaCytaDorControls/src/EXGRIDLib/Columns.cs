// Stand-in for the Exontrol ExGrid ActiveX control's interop type (a host these machines lack):
// only the members the handlers call. The IID is a placeholder, not the control's.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    /// <summary>
    /// The grid's columns; the indexer takes a column index, caption or key as a VARIANT.
    /// </summary>
    [Guid("DDE0E38F-ADDF-491A-93DF-CB2D31D346D8")]
    [TypeIdentifier]
    [ComImport]
    public interface Columns : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [IndexerName("Item")]
        [DispId(0)]
        Column this[[In] [MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
