/*
 * Exposes kernel32 and ole32 functions for library loading, global memory, and COM object
 * creation, registration and interface marshaling. Each kernel32 import is a raw extern paired
 * with a wrapper that clears the OS last-error code before the call and copies it into the
 * runtime's saved P/Invoke error afterwards. SafeHandle overloads hold a reference on the handle
 * for the length of the native call. Overloads taking in or out parameters pin them and forward to
 * the pointer forms. Some wrappers return FreeLibrarySafeHandle or GlobalFreeSafeHandle, whose
 * ReleaseHandle calls back into FreeLibrary and GlobalFree here.
 */
namespace Windows.Win32;

#pragma warning disable CS0169, CS0649

/// <summary>
/// Defines the <see cref="PInvoke" />
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal static class PInvoke
{
    /// <summary>
    /// The raw import does not set SetLastError, so the runtime saves no error code for it; callers
    /// go through FreeLibrary below to keep that code. The search-path attribute limits where
    /// KERNEL32.dll is looked up to the system directory.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.BOOL FreeLibraryNative(global::Windows.Win32.Foundation.HMODULE hLibModule);

    /// <inheritdoc cref="FreeLibraryNative(global::Windows.Win32.Foundation.HMODULE)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.BOOL FreeLibrary(global::Windows.Win32.Foundation.HMODULE hLibModule)
    {
        // Resetting the OS error first means a successful call that sets no code leaves 0, not a
        // code left over from an earlier unrelated call.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = FreeLibraryNative(hLibModule);
        // The OS value is copied into the runtime's saved slot at once, because later runtime work
        // can overwrite the OS value; Marshal.GetLastPInvokeError then reports what this call
        // produced.
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        // A zero BOOL means failure, and the reason is in the saved error.
        return __result;
    }

    /// <summary>
    /// The W entry point takes a PCWSTR, a pointer to a null-terminated UTF-16 string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.HMODULE LoadLibraryNative(global::Windows.Win32.Foundation.PCWSTR lpLibFileName);

    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.FreeLibrarySafeHandle LoadLibrary(string lpLibFileName)
    {
        // Pinning keeps the string's characters at one address during the native call. .NET
        // strings are null-terminated in memory, so the pinned pointer can be passed as a PCWSTR
        // without copying. A null string yields a null pointer.
        fixed (char* lpLibFileName_local = lpLibFileName)
        {
            // The PCWSTR cast selects the pointer overload, so the error-preserving path is used.
            // A failed load returns a zero HMODULE, which FreeLibrarySafeHandle reports as
            // invalid, and SafeHandle never calls ReleaseHandle on an invalid handle.
            return new global::Windows.Win32.FreeLibrarySafeHandle((nint)LoadLibrary((global::Windows.Win32.Foundation.PCWSTR)lpLibFileName_local));
        }
    }

    /// <inheritdoc cref="LoadLibrary(String)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.HMODULE LoadLibrary(global::Windows.Win32.Foundation.PCWSTR lpLibFileName)
    {
        // This is the same reset, call, copy sequence as in FreeLibrary, so a null HMODULE can be
        // explained through the saved error.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = LoadLibraryNative(lpLibFileName);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// The procedure name is a PCSTR, a null-terminated 8-bit string, and not UTF-16. A null
    /// FARPROC means the export was not found, with the reason in the saved error.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.FARPROC GetProcAddressNative(global::Windows.Win32.Foundation.HMODULE hModule, global::Windows.Win32.Foundation.PCSTR lpProcName);

    /// <inheritdoc cref="GetProcAddressNative(global::Windows.Win32.Foundation.HMODULE, global::Windows.Win32.Foundation.PCSTR)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.FARPROC GetProcAddress(global::Windows.Win32.Foundation.HMODULE hModule, global::Windows.Win32.Foundation.PCSTR lpProcName)
    {
        // The OS error is cleared before the call and copied into the saved slot after it, as in
        // the wrappers above.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GetProcAddressNative(hModule, lpProcName);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// GlobalFree returns a null HGLOBAL on success and the handle passed in on failure.
    /// GlobalFreeSafeHandle.ReleaseHandle relies on this when it compares the result with default.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GlobalFree", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.HGLOBAL GlobalFreeNative(global::Windows.Win32.Foundation.HGLOBAL hMem);

    /// <summary>
    /// The HGLOBAL that GlobalFree returns is wrapped in a new owning GlobalFreeSafeHandle. A zero
    /// result gives a handle whose IsInvalid is true, so disposing it calls nothing.
    /// </summary>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static global::Windows.Win32.GlobalFreeSafeHandle GlobalFree_SafeHandle(global::Windows.Win32.Foundation.HGLOBAL hMem)
    {
        return new global::Windows.Win32.GlobalFreeSafeHandle((nint)GlobalFree(hMem));
    }

    /// <inheritdoc cref="GlobalFreeNative(global::Windows.Win32.Foundation.HGLOBAL)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.HGLOBAL GlobalFree(global::Windows.Win32.Foundation.HGLOBAL hMem)
    {
        // Clearing first lets a caller read the saved error after a non-null result and know that
        // it came from this call.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GlobalFreeNative(hMem);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// The uFlags value chooses fixed or movable memory, and dwBytes is the requested size. A null
    /// HGLOBAL means the allocation failed.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GlobalAlloc", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.HGLOBAL GlobalAllocNative(global::Windows.Win32.System.Memory.GLOBAL_ALLOC_FLAGS uFlags, nuint dwBytes);

    /// <summary>
    /// The new block goes to a GlobalFreeSafeHandle that owns it, so Dispose or finalization calls
    /// GlobalFree once. A failed allocation returns 0, which that handle treats as invalid and
    /// never frees.
    /// </summary>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static global::Windows.Win32.GlobalFreeSafeHandle GlobalAlloc_SafeHandle(global::Windows.Win32.System.Memory.GLOBAL_ALLOC_FLAGS uFlags, nuint dwBytes)
    {
        // The nint cast copies the HGLOBAL's value. For example, a zero result becomes
        // IntPtr.Zero, and IsInvalid is then true.
        return new global::Windows.Win32.GlobalFreeSafeHandle((nint)GlobalAlloc(uFlags, dwBytes));
    }

    /// <inheritdoc cref="GlobalAllocNative(global::Windows.Win32.System.Memory.GLOBAL_ALLOC_FLAGS, nuint)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.HGLOBAL GlobalAlloc(global::Windows.Win32.System.Memory.GLOBAL_ALLOC_FLAGS uFlags, nuint dwBytes)
    {
        // The OS error is reset before the call and copied into the saved slot after it, so a null
        // result is paired with its own reason.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GlobalAllocNative(uFlags, dwBytes);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// GlobalLock returns a pointer to the block's first byte, or null on failure. For movable
    /// memory, that pointer stays valid only until the matching GlobalUnlock.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GlobalLock", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern unsafe void* GlobalLockNative(global::Windows.Win32.Foundation.HGLOBAL hMem);

    /// <summary>
    /// This overload lets callers pass a GlobalFreeSafeHandle directly instead of its raw value.
    /// </summary>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe void* GlobalLock(global::System.Runtime.InteropServices.SafeHandle hMem)
    {
        // This flag records whether DangerousAddRef actually raised the count, so finally releases
        // only a reference that was taken.
        var hMem_gotRef = false;
        try
        {
            global::Windows.Win32.Foundation.HGLOBAL hMem_local;
            // The added reference stops Dispose or the finalizer on another thread from freeing
            // the block while its raw value is in use. DangerousAddRef throws
            // ObjectDisposedException if the handle is already closed. A null argument throws
            // before any reference is taken, so finally releases nothing.
            if (hMem is not null) hMem.DangerousAddRef(ref hMem_gotRef);
            else throw new global::System.ArgumentNullException("hMem");
            // DangerousGetHandle returns the raw value without a validity check. An invalid handle
            // goes through unchanged, and the native function reports the error.
            hMem_local = (global::Windows.Win32.Foundation.HGLOBAL)hMem.DangerousGetHandle();
            // The returned pointer is used after this reference is dropped, so the caller must
            // keep the SafeHandle alive until GlobalUnlock.
            return GlobalLock(hMem_local);
        }
        finally
        {
            // This release balances the DangerousAddRef above and runs even if the native wrapper
            // throws.
            if (hMem_gotRef)
                hMem.DangerousRelease();
        }
    }

    /// <inheritdoc cref="GlobalLockNative(global::Windows.Win32.Foundation.HGLOBAL)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe void* GlobalLock(global::Windows.Win32.Foundation.HGLOBAL hMem)
    {
        // Same error-preserving sequence as the other kernel32 wrappers.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GlobalLockNative(hMem);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// GlobalUnlock returns nonzero while the block stays locked, and zero either when the lock
    /// count reaches zero or on error.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GlobalUnlock", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern global::Windows.Win32.Foundation.BOOL GlobalUnlockNative(global::Windows.Win32.Foundation.HGLOBAL hMem);

    /// <summary>
    /// This follows the same reference-holding pattern as the SafeHandle GlobalLock overload.
    /// </summary>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static global::Windows.Win32.Foundation.BOOL GlobalUnlock(global::System.Runtime.InteropServices.SafeHandle hMem)
    {
        var hMem_gotRef = false;
        try
        {
            global::Windows.Win32.Foundation.HGLOBAL hMem_local;
            if (hMem is not null) hMem.DangerousAddRef(ref hMem_gotRef);
            else throw new global::System.ArgumentNullException("hMem");
            hMem_local = (global::Windows.Win32.Foundation.HGLOBAL)hMem.DangerousGetHandle();
            return GlobalUnlock(hMem_local);
        }
        finally
        {
            if (hMem_gotRef)
                hMem.DangerousRelease();
        }
    }

    /// <inheritdoc cref="GlobalUnlockNative(global::Windows.Win32.Foundation.HGLOBAL)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static global::Windows.Win32.Foundation.BOOL GlobalUnlock(global::Windows.Win32.Foundation.HGLOBAL hMem)
    {
        // Resetting to 0 is what separates the two zero results. A zero BOOL with saved error 0
        // means the block is now unlocked, and a zero BOOL with a nonzero saved error means the
        // call failed.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GlobalUnlockNative(hMem);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// GlobalSize returns the block's size in bytes, which can be larger than the size requested
    /// from GlobalAlloc, or 0 on failure.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GlobalSize", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern nuint GlobalSizeNative(global::Windows.Win32.Foundation.HGLOBAL hMem);

    /// <summary>
    /// The handle is kept referenced for the call, as in the GlobalLock and GlobalUnlock SafeHandle
    /// overloads.
    /// </summary>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static nuint GlobalSize(global::System.Runtime.InteropServices.SafeHandle hMem)
    {
        var hMem_gotRef = false;
        try
        {
            global::Windows.Win32.Foundation.HGLOBAL hMem_local;
            if (hMem is not null) hMem.DangerousAddRef(ref hMem_gotRef);
            else throw new global::System.ArgumentNullException("hMem");
            hMem_local = (global::Windows.Win32.Foundation.HGLOBAL)hMem.DangerousGetHandle();
            return GlobalSize(hMem_local);
        }
        finally
        {
            if (hMem_gotRef)
                hMem.DangerousRelease();
        }
    }

    /// <inheritdoc cref="GlobalSizeNative(global::Windows.Win32.Foundation.HGLOBAL)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
    internal static nuint GlobalSize(global::Windows.Win32.Foundation.HGLOBAL hMem)
    {
        // Because the error is cleared first, a size of 0 with a nonzero saved error can be read
        // as failure.
        global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
        var __result = GlobalSizeNative(hMem);
        global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
        return __result;
    }

    /// <summary>
    /// COM functions report failure through the returned HRESULT, so this import and the other
    /// ole32 imports have no last-error bookkeeping.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoCreateInstance", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoCreateInstance(
        global::System.Guid* rclsid,
        [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.System.Com.IUnknown* pUnkOuter,
        global::Windows.Win32.System.Com.CLSCTX dwClsContext,
        global::System.Guid* riid,
        void** ppv);

    /// <summary>
    /// The IID is taken from typeof(T).GUID, so T must carry the interface's GuidAttribute, as
    /// ISequentialStream does.
    /// </summary>
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoCreateInstance<T>(in global::System.Guid rclsid, global::Windows.Win32.System.Com.IUnknown* pUnkOuter, global::Windows.Win32.System.Com.CLSCTX dwClsContext, out T* ppv)
        where T : unmanaged
    {
        void* __ppv_local;
        // Type.GUID reads the GuidAttribute on T.
        var __guid_riid = typeof(T).GUID;
        // Passing in and out arguments selects the pinning overload below, which forwards to the
        // raw import.
        global::Windows.Win32.Foundation.HRESULT __result = CoCreateInstance(in rclsid, pUnkOuter, dwClsContext, in __guid_riid, out __ppv_local);
        // ppv is set whether or not the call succeeded, so check the HRESULT before using the
        // pointer.
        ppv = (T*)__ppv_local;
        return __result;
    }

    /// <param name="ppv">
    /// <para>Type: <b>void**</b></para>
    /// <para>
    /// The address of pointer variable that receives the interface pointer
    /// requested in <i>riid</i>. Upon successful return, <i>*ppv</i> contains
    /// the requested interface pointer on the object. If the object does not support the interface specified
    /// in <i>riid</i>, the implementation must set *ppv to NULL.
    /// </para>
    /// </param>
    /// <inheritdoc cref="CoCreateInstance(global::System.Guid*, global::Windows.Win32.System.Com.IUnknown*, global::Windows.Win32.System.Com.CLSCTX, global::System.Guid*, void**)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoCreateInstance(
        in global::System.Guid rclsid,
        global::Windows.Win32.System.Com.IUnknown* pUnkOuter,
        global::Windows.Win32.System.Com.CLSCTX dwClsContext,
        in global::System.Guid riid,
        out void* ppv)
    {
        // The in and out parameters are managed references that may point into movable memory.
        // Pinning holds them in place while native code reads both GUIDs and writes the interface
        // pointer through ppv_local.
        fixed (void** ppv_local = &ppv)
        fixed (global::System.Guid* rclsid_local = &rclsid)
        fixed (global::System.Guid* riid_local = &riid)
        {
            // Raw pointer arguments bind to the extern overload.
            return CoCreateInstance(rclsid_local, pUnkOuter, dwClsContext, riid_local, ppv_local);
        }
    }

    /// <summary>
    /// The native signature takes flags as a plain uint; the typed wrapper converts REGCLS to it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoRegisterClassObject", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoRegisterClassObjectNative(global::System.Guid* rclsid, global::Windows.Win32.System.Com.IUnknown* pUnk, global::Windows.Win32.System.Com.CLSCTX dwClsContext, uint flags, uint* lpdwRegister);

    /// <param name="flags">
    /// <para>Type: <b>REGCLS</b></para>
    /// <para>
    /// This parameter specifies whether multiple
    /// applications can connect to this object. The first three
    /// access types are mutually exclusive and must not be combined.
    /// </para>
    /// </param>
    /// <param name="lpdwRegister">
    /// <para>Type: <b>LPDWORD</b></para>
    /// <para>
    /// A pointer to a DWORD value within
    /// CoRegisterClassObject's memory the receives a unique
    /// value identifying the registered class. When this call is complete, the value can be
    /// passed to the CoRevokeClassObject API to release the class object.
    /// </para>
    /// </param>
    /// <inheritdoc cref="CoRegisterClassObjectNative(global::System.Guid*, global::Windows.Win32.System.Com.IUnknown*, global::Windows.Win32.System.Com.CLSCTX, uint, uint*)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoRegisterClassObject(in global::System.Guid rclsid, global::Windows.Win32.System.Com.IUnknown* pUnk, global::Windows.Win32.System.Com.CLSCTX dwClsContext, global::Windows.Win32.System.Com.REGCLS flags, out uint lpdwRegister)
    {
        // Pinning lets the native call write the registration cookie straight into the caller's
        // lpdwRegister. That value identifies the registration when it is revoked.
        fixed (uint* lpdwRegister_local = &lpdwRegister)
        fixed (global::System.Guid* rclsid_local = &rclsid)
        {
            // The pointer arguments bind to the REGCLS pointer overload rather than the import, so
            // the enum conversion happens in one place.
            return CoRegisterClassObject(rclsid_local, pUnk, dwClsContext, flags, lpdwRegister_local);
        }
    }

    /// <inheritdoc cref="CoRegisterClassObjectNative(global::System.Guid*, global::Windows.Win32.System.Com.IUnknown*, global::Windows.Win32.System.Com.CLSCTX, uint, uint*)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoRegisterClassObject(global::System.Guid* rclsid, global::Windows.Win32.System.Com.IUnknown* pUnk, global::Windows.Win32.System.Com.CLSCTX dwClsContext, global::Windows.Win32.System.Com.REGCLS flags, uint* lpdwRegister)
    {
        // The cast keeps the enum's bits, so combined REGCLS flags pass through unchanged.
        return CoRegisterClassObjectNative(rclsid, pUnk, dwClsContext, (uint)flags, lpdwRegister);
    }

    /// <summary>
    /// This gives an upper bound on the bytes CoMarshalInterface writes for the same riid, pUnk,
    /// destination context and flags.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoGetMarshalSizeMax", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoGetMarshalSizeMax(uint* pulSize, global::System.Guid* riid, global::Windows.Win32.System.Com.IUnknown* pUnk, uint dwDestContext, [global::System.Runtime.InteropServices.Optional] void* pvDestContext, uint mshlflags);

    /// <param name="pulSize">
    /// <para>Type: <b>ULONG*</b></para>
    /// <para>Pointer to the buffer that receives the maximum size, in bytes, required by <b>CoGetMarshalSizeMax</b>.</para>
    /// </param>
    /// <inheritdoc cref="CoGetMarshalSizeMax(uint*, global::System.Guid*, global::Windows.Win32.System.Com.IUnknown*, uint, void*, uint)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoGetMarshalSizeMax(out uint pulSize, in global::System.Guid riid, global::Windows.Win32.System.Com.IUnknown* pUnk, uint dwDestContext, void* pvDestContext, uint mshlflags)
    {
        // Both out and in arguments are pinned, because native code writes the size and reads the
        // IID through these pointers.
        fixed (uint* pulSize_local = &pulSize)
        fixed (global::System.Guid* riid_local = &riid)
        {
            return CoGetMarshalSizeMax(pulSize_local, riid_local, pUnk, dwDestContext, pvDestContext, mshlflags);
        }
    }

    /// <summary>
    /// CoMarshalInterface writes marshal data into pStm starting at the stream's current position.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoMarshalInterface", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoMarshalInterface(global::Windows.Win32.System.Com.IStream* pStm, global::System.Guid* riid, global::Windows.Win32.System.Com.IUnknown* pUnk, uint dwDestContext, [global::System.Runtime.InteropServices.Optional] void* pvDestContext, uint mshlflags);

    /// <inheritdoc cref="CoMarshalInterface(global::Windows.Win32.System.Com.IStream*, global::System.Guid*, global::Windows.Win32.System.Com.IUnknown*, uint, void*, uint)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoMarshalInterface(global::Windows.Win32.System.Com.IStream* pStm, in global::System.Guid riid, global::Windows.Win32.System.Com.IUnknown* pUnk, uint dwDestContext, void* pvDestContext, uint mshlflags)
    {
        // Only riid needs pinning; the stream and the unknown are already raw pointers.
        fixed (global::System.Guid* riid_local = &riid)
        {
            return CoMarshalInterface(pStm, riid_local, pUnk, dwDestContext, pvDestContext, mshlflags);
        }
    }

    /// <summary>
    /// CoUnmarshalInterface reads marshal data from the stream's current position.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoUnmarshalInterface", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoUnmarshalInterface(global::Windows.Win32.System.Com.IStream* pStm, global::System.Guid* riid, void** ppv);

    /// <param name="ppv">
    /// <para>Type: <b>void**</b></para>
    /// <para>
    /// A pointer to a pointer variable that receives the interface pointer
    /// requested in <i>riid</i>. Upon successful return, <i>*ppv</i> contains
    /// the requested interface pointer to the object if the unmarshaling operation was successful or NULL otherwise.
    /// </para>
    /// </param>
    /// <inheritdoc cref="CoUnmarshalInterface(global::Windows.Win32.System.Com.IStream*, global::System.Guid*, void**)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CoUnmarshalInterface(global::Windows.Win32.System.Com.IStream* pStm, in global::System.Guid riid, out void* ppv)
    {
        // Pinning lets native code write the unmarshaled interface pointer into the caller's ppv.
        fixed (void** ppv_local = &ppv)
        fixed (global::System.Guid* riid_local = &riid)
        {
            return CoUnmarshalInterface(pStm, riid_local, ppv_local);
        }
    }

    /// <summary>
    /// CoReleaseMarshalData frees what the marshal data at the stream's current position holds, for
    /// data that will not be unmarshaled.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoReleaseMarshalData", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoReleaseMarshalData(global::Windows.Win32.System.Com.IStream* pStm);

    /// <summary>
    /// With fDeleteOnRelease TRUE, the stream frees the HGLOBAL on its final release, so that block
    /// must not also be freed by an owning GlobalFreeSafeHandle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CreateStreamOnHGlobal", ExactSpelling = true)]
    [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CreateStreamOnHGlobal(global::Windows.Win32.Foundation.HGLOBAL hGlobal, global::Windows.Win32.Foundation.BOOL fDeleteOnRelease, global::Windows.Win32.System.Com.IStream** ppstm);

    /// <inheritdoc cref="CreateStreamOnHGlobal(HGLOBAL, BOOL, IStream**)"/>
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal static unsafe global::Windows.Win32.Foundation.HRESULT CreateStreamOnHGlobal(global::System.Runtime.InteropServices.SafeHandle hGlobal, global::Windows.Win32.Foundation.BOOL fDeleteOnRelease, global::Windows.Win32.System.Com.IStream** ppstm)
    {
        var hGlobal_gotRef = false;
        try
        {
            global::Windows.Win32.Foundation.HGLOBAL hGlobal_local;
            // A null argument throws before any reference is taken; a closed handle makes
            // DangerousAddRef throw.
            if (hGlobal is not null) hGlobal.DangerousAddRef(ref hGlobal_gotRef);
            else throw new global::System.ArgumentNullException("hGlobal");
            hGlobal_local = (global::Windows.Win32.Foundation.HGLOBAL)hGlobal.DangerousGetHandle();
            // The reference covers only this call, and the new stream keeps using the HGLOBAL
            // after it. The SafeHandle must therefore outlive the stream unless ownership is
            // handed over through fDeleteOnRelease with a non-owning handle.
            return CreateStreamOnHGlobal(hGlobal_local, fDeleteOnRelease, ppstm);
        }
        finally
        {
            // This release runs only if the reference was added, so a null or closed argument
            // causes no extra release.
            if (hGlobal_gotRef)
                hGlobal.DangerousRelease();
        }
    }
}
