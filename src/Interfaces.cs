/*
 * Declares the COM interop contracts for a native viewer library. It has a dual dispatch interface
 * for setting a part program's fonts, an IUnknown-based SetValue callback interface with derived
 * interfaces that share its signature, an appearance enumeration and matching delegates. Every
 * method is InternalCall, so calls go to the COM object through runtime interop rather than to
 * managed bodies. A ComImport interface takes its vtable only from members it declares. That is
 * why each derived interface repeats SetValue to fill the slot after IUnknown.
 */
namespace FWNCVIEWLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// Dual, so callers can bind early through the vtable or late through IDispatch using the
    /// DispIds below.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("03B92A6D-AB87-41DC-BED8-A4F65E2526FF")]
    public interface IFwPartProgram2 : IFwPartProgram
    {
        /// <summary>
        /// DispId -512 is the standard font dispatch id, so hosts that assign a stock Font property
        /// reach this member; the font arrives as an IFontDisp pointer.
        /// </summary>
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] IFontDisp ppFont);
        /// <summary>
        /// Takes the same font type as the stock Font, but under custom dispatch id 6, for header
        /// text.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_HeaderFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] IFontDisp ppFont);
    }

    /// <summary>
    /// IUnknown-only with no IDispatch, so callers need a typed reference rather than late binding.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E6F2DCEC-D3BD-11D0-872B-00A024025418")]
    public interface IFwSetValue
    {
        /// <summary>
        /// pValue is a VARIANT passed by reference, so the callee can replace the value the caller
        /// then sees; Status and LoopId are plain 32-bit integers. FHidden keeps the method out of
        /// type browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    /// <summary>
    /// The distinct GUID lets one object expose several SetValue entry points, chosen by
    /// QueryInterface, while the slot layout stays the same.
    /// </summary>
    [ComImport, Guid("AED76C60-43A5-11D1-8AA0-00A024B7190A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFwSetValue2 : IFwSetValue
    {
        /// <summary>
        /// Redeclared to bind the inherited slot; without it this interface would expose no
        /// callable method to .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    [ComImport, Guid("B67DAE40-439F-11D1-8B7D-006097A33465"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFwSetValue3 : IFwSetValue
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    [Guid("B68243D0-439F-11D1-8B7D-006097A33465"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IFwSetValue4 : IFwSetValue
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B686D960-439F-11D1-8B7D-006097A33465"), ComImport]
    public interface IFwSetValue5 : IFwSetValue
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("ADEF27E0-43A5-11D1-8AA0-00A024B7190A")]
    public interface IFwSetValue1 : IFwSetValue
    {
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    [Guid("B68B6EF0-439F-11D1-8B7D-006097A33465"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFwSetValue6 : IFwSetValue
    {
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    /// <summary>
    /// Same shape as the SetValue family under its own GUID, so start commands arrive through the
    /// identical call.
    /// </summary>
    [ComImport, Guid("1BEB8530-2F87-11D3-A6B4-00105A3143C5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFwStartCommand : IFwSetValue
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
    }

    /// <summary>
    /// Flat is zero, so a default-initialized value means flat appearance.
    /// </summary>
    public enum fwAppearance
    {
        fwAppearance3D = 1,
        fwAppearanceFlat = 0
    }

    /// <summary>
    /// Not exposed to COM; its parameters mirror SetValue, so a handler receives the VARIANT by
    /// reference and can assign back through it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler_2([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler_3([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler_4([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler_5([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

    /// <summary>
    /// Differs from the other numbered variants only by name, so handlers share a signature but not
    /// a delegate type.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFwSetValue_SetValueEventHandler_6([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);
}
