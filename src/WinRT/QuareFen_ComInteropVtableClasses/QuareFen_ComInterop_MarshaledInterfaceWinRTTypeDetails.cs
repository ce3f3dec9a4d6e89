/*
 * Lists the COM interfaces an exposed WinRT object offers: only IDisposable, pairing its IID with
 * the ABI vtable that routes native calls to Dispose.
 */
using System.Runtime.InteropServices;
using WinRT;
namespace WinRT.QuareFen_ComInteropVtableClasses
{
    internal sealed class QuareFen_ComInterop_MarshaledInterfaceWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[]
{
                new System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    IID = global::ABI.System.IDisposableMethods.IID,
                    Vtable = global::ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                }
            };
        }
    }
}
