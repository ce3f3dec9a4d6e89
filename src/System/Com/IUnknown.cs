namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

/// <summary>
/// The base of every COM interface. Used here as the pointer type of an object's identity, and for
/// the head of every vtable.
/// </summary>
[global::System.Runtime.InteropServices.Guid("00000000-0000-0000-C000-000000000046")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal unsafe partial struct IUnknown
{
    /// <summary>
    /// This is the only field, so a pointer to this struct is a native interface pointer whose
    /// first word addresses the vtable.
    /// </summary>
    private void** lpVtbl;

    /// <summary>
    /// The three slots every COM vtable starts with, in their binary order.
    /// </summary>
    internal struct Vtbl
    {
        internal delegate* unmanaged[Stdcall]<IUnknown*, global::System.Guid*, void**, global::Windows.Win32.Foundation.HRESULT> QueryInterface_1;
        internal delegate* unmanaged[Stdcall]<IUnknown*, uint> AddRef_2;
        internal delegate* unmanaged[Stdcall]<IUnknown*, uint> Release_3;
    }
}
