/*
 * Declares the grid's item collection as a COM interface, so managed code can read and write cell
 * values and cell data, select items, and attach owner-draw handlers to cells. Every member is an
 * InternalCall stub, so each call goes straight to the COM object. Each getter and setter pair
 * shares one DispId, so together they form a single COM property. No InterfaceType is given, which
 * makes the interface dual, so member order must match the COM vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
    /// <summary>
    /// TypeIdentifier lets this embedded declaration count as the same type as any other
    /// declaration with this GUID.
    /// </summary>
    [Guid("1CCC7C1E-81D7-447E-A517-6EB62A3A4C17")]
    [TypeIdentifier]
    [ComImport]
    public interface IItems : System.Collections.IEnumerable
    {
        /// <summary>
        /// Both arguments are optional Variants, so callers may leave out either one; the indexer
        /// is exposed under the name CellValue.
        /// </summary>
        [IndexerName("CellValue")]
        [DispId(132)]
        object this[
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Item,
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColIndex]
        {
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(132)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_CellData(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Item,
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColIndex);

        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_CellData(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Item,
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColIndex,
            [In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Selection takes a plain int item, not the optional Variant that the cell members take.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_SelectItem(int Item);

        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_SelectItem(int Item, [In] bool pVal);

        [DispId(183)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IOwnerDrawHandler get_CellOwnerDraw(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Item,
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColIndex);

        [DispId(183)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_CellOwnerDraw(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Item,
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColIndex,
            [In] [MarshalAs(UnmanagedType.Interface)] IOwnerDrawHandler ppHandler);
    }
}
