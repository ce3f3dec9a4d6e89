/*
 * Adds a Stat overload on the managed IStream interface that takes an out STATSTG instead of a
 * pointer.
 */
namespace Windows.Win32;

#pragma warning disable CS0169, CS0649

/// <content>
/// Contains extension methods.
/// </content>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal static unsafe class System_Com_IStream_Extensions
{
    /// <inheritdoc cref="global::Windows.Win32.System.Com.IStream.Stat(global::Windows.Win32.System.Com.STATSTG*, uint)"/>
    internal static global::Windows.Win32.Foundation.HRESULT Stat(this global::Windows.Win32.System.Com.IStream.Interface @this, out global::Windows.Win32.System.Com.STATSTG pstatstg, uint grfStatFlag)
    {
        // Pinning gives the callee a fixed address to fill, so the statistics are written straight
        // into the caller's variable.
        fixed (global::Windows.Win32.System.Com.STATSTG* pstatstg_local = &pstatstg)
        {
            return @this.Stat(pstatstg_local, grfStatFlag);
        }
    }
}
