/*
 * Fills the ISequentialStream vtable once, when IVTable's static constructor runs, so native
 * callers reach the static Read and Write entry points through the stored pointer.
 */
namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

internal unsafe partial struct ISequentialStream : global::Windows.Win32.IVTable<global::Windows.Win32.System.Com.ISequentialStream, global::Windows.Win32.System.Com.ISequentialStream.Vtbl>
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static void global::Windows.Win32.IVTable<global::Windows.Win32.System.Com.ISequentialStream, global::Windows.Win32.System.Com.ISequentialStream.Vtbl>.PopulateVTable(global::Windows.Win32.System.Com.ISequentialStream.Vtbl* vtable)
    {
        // The slot order must match the Vtbl fields: the three IUnknown slots come first, then
        // Read and Write. A shifted slot would send calls to the wrong method.
        vtable->QueryInterface_1 = &QueryInterface;
        vtable->AddRef_2 = &AddRef;
        vtable->Release_3 = &Release;
        vtable->Read_4 = &Read;
        vtable->Write_5 = &Write;
    }
}
