namespace Windows.Win32;

/// <summary>
/// Helpers for the native entry points of COM interfaces that managed objects implement.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal static unsafe class ComHelpers
{
    /// <summary>COR_E_OBJECTDISPOSED: no managed object of the wanted type stands behind the pointer any more.</summary>
    private const int COR_E_OBJECTDISPOSED = unchecked((int)0x80131622);

    /// <summary>
    /// Finds the managed object behind <paramref name="this"/>, a pointer into a ComWrappers CCW.
    /// </summary>
    /// <returns>S_OK with the object, or a failing HRESULT with <paramref name="object"/> null.</returns>
    internal static global::Windows.Win32.Foundation.HRESULT UnwrapCCW<TThis, TInterface>(TThis* @this, out TInterface @object)
        where TThis : unmanaged
        where TInterface : class
    {
        // A CCW's interface pointer is a ComInterfaceDispatch, whose header leads back to the object.
        if (global::System.Runtime.InteropServices.ComWrappers.ComInterfaceDispatch.GetInstance<object>((global::System.Runtime.InteropServices.ComWrappers.ComInterfaceDispatch*)@this) is TInterface instance)
        {
            @object = instance;
            return (global::Windows.Win32.Foundation.HRESULT)0;
        }

        @object = null!;
        return (global::Windows.Win32.Foundation.HRESULT)COR_E_OBJECTDISPOSED;
    }
}
