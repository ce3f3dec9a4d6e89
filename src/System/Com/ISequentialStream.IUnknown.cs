namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

internal unsafe partial struct ISequentialStream
{
    /// <inheritdoc cref="IID_Guid"/>
    static ref readonly global::System.Guid global::Windows.Win32.IComIID.Guid => ref IID_Guid;

    /// <inheritdoc cref="QueryInterface(in global::System.Guid, out void*)"/>
    internal global::Windows.Win32.Foundation.HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<ISequentialStream*, global::System.Guid*, void**, global::Windows.Win32.Foundation.HRESULT>)lpVtbl[0])((ISequentialStream*)global::System.Runtime.CompilerServices.Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// The IUnknown slots of a managed implementation's vtable. On a ComWrappers CCW, identity and
    /// lifetime are ComWrappers' own, so each slot forwards to the implementation it hands out.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static global::Windows.Win32.Foundation.HRESULT QueryInterface(ISequentialStream* pThis, global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<ISequentialStream*, global::System.Guid*, void**, global::Windows.Win32.Foundation.HRESULT>)ComWrappersIUnknown.QueryInterface)(pThis, riid, ppvObject);
    }

    /// <inheritdoc cref="QueryInterface(ISequentialStream*, global::System.Guid*, void**)"/>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static uint AddRef(ISequentialStream* pThis)
    {
        return ((delegate* unmanaged[Stdcall]<ISequentialStream*, uint>)ComWrappersIUnknown.AddRef)(pThis);
    }

    /// <inheritdoc cref="QueryInterface(ISequentialStream*, global::System.Guid*, void**)"/>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static uint Release(ISequentialStream* pThis)
    {
        return ((delegate* unmanaged[Stdcall]<ISequentialStream*, uint>)ComWrappersIUnknown.Release)(pThis);
    }

    /// <summary>
    /// ComWrappers hands out its IUnknown implementation only to derived types, so this one exists
    /// only to read it; it never wraps anything.
    /// </summary>
    private sealed class ComWrappersIUnknown : global::System.Runtime.InteropServices.ComWrappers
    {
        internal static readonly nint QueryInterface;
        internal static readonly nint AddRef;
        internal static readonly nint Release;

        static ComWrappersIUnknown() => GetIUnknownImpl(out QueryInterface, out AddRef, out Release);

        protected override ComInterfaceEntry* ComputeVtables(object obj, global::System.Runtime.InteropServices.CreateComInterfaceFlags flags, out int count)
            => throw new global::System.NotSupportedException();

        protected override object? CreateObject(nint externalComObject, global::System.Runtime.InteropServices.CreateObjectFlags flags)
            => throw new global::System.NotSupportedException();

        protected override void ReleaseObjects(global::System.Collections.IEnumerable objects)
            => throw new global::System.NotSupportedException();
    }
}
