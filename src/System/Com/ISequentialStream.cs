/*
 * Declares ISequentialStream as a struct whose only field is a vtable pointer, so a pointer to it
 * is a raw COM interface pointer.
 */
namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

[global::System.Runtime.InteropServices.Guid("0c733a30-2a1c-11ce-ade5-00aa0044773d")]
[global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal unsafe partial struct ISequentialStream : global::Windows.Win32.IVTable<global::Windows.Win32.System.Com.ISequentialStream, global::Windows.Win32.System.Com.ISequentialStream.Vtbl>, IComIID
{
    private void** lpVtbl;
}
