using System.Runtime.CompilerServices;
using Windows.Win32.Foundation;

namespace Windows.Win32;

/// <summary>
/// A COM interface whose V-table can be populated from a known static type.
/// </summary>
internal unsafe interface IVTable<TComInterface, TVTable>
    : IVTable
    where TComInterface : unmanaged, IVTable<TComInterface, TVTable>
    where TVTable : unmanaged
{
    /// <summary>
    /// Static fields are per generic instantiation, so each interface struct gets its own vtable
    /// block.
    /// </summary>
    private static readonly TVTable* VTableStorage;

    static IVTable()
    {
        // Memory tied to TComInterface's type lives as long as that type, so native code may keep
        // the vtable pointer; it is filled before any read.
        VTableStorage = (TVTable*)RuntimeHelpers.AllocateTypeAssociatedMemory(typeof(TComInterface), sizeof(TVTable));
        TComInterface.PopulateVTable(VTableStorage);
    }

    /// <summary>
    /// Gets a pointer to a statically allocated V-table for the COM interface.
    /// </summary>
    static global::Windows.Win32.System.Com.IUnknown.Vtbl* IVTable.VTable => (global::Windows.Win32.System.Com.IUnknown.Vtbl*)VTableStorage;

    /// <summary>
    /// Populates the COM interface's V-table entries.
    /// </summary>
    /// <param name="vtable">
    /// The vtable to populate.
    /// </param>
    private protected static abstract void PopulateVTable(TVTable* vtable);
}
