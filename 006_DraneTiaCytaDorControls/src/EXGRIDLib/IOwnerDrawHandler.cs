/*
 * Defines a callback that the grid calls to paint a cell's content and its background. It receives
 * the device context, the cell rectangle, the item, the column and the source as IDispatch.
 * Because the interface is IUnknown-based, calls bind by vtable slot, so method order must not
 * change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    [Guid("BA219E1D-D1CD-4682-81AA-7E1D9D37B187")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IOwnerDrawHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawCell(
            int hDC,
            int left,
            int top,
            int right,
            int bottom,
            int Item,
            int Column,
            [MarshalAs(UnmanagedType.IDispatch)] object Source);

        /// <summary>
        /// Options is passed by reference, so any value the handler writes back reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawCellBk(
            int hDC,
            [MarshalAs(UnmanagedType.Struct)] ref object Options,
            int left,
            int top,
            int right,
            int bottom,
            int Item,
            int Column,
            [MarshalAs(UnmanagedType.IDispatch)] object Source);
    }
}
