/*
 * Declares an IUnknown-based callback whose only method, ReadItem, takes an index, an IDispatch
 * source and an item handle; its vtable slot is fixed by declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BA3AA5FA-5B09-40F6-80DF-B051C20150B6")]
    [ComImport]
    public interface IUnboundHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadItem(
            int Index,
            [MarshalAs(UnmanagedType.IDispatch)] object Source,
            int ItemHandle);
    }
}
