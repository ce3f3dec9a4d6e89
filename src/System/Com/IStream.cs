namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

[global::System.Runtime.InteropServices.Guid("0000000C-0000-0000-C000-000000000046")]
[global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal unsafe partial struct IStream
{
    /// <summary>
    /// This is the only field, so a pointer to this struct is a native interface pointer whose
    /// first word addresses the vtable.
    /// </summary>
    private void** lpVtbl;

    /// <summary>Changes the seek pointer to a new location, relative to the start, the current position or the end of the stream.</summary>
    /// <param name="plibNewPosition">Receives the new seek pointer from the start of the stream; may be null.</param>
    /// <remarks>
    /// Seek is the sixth slot: the three IUnknown slots, ISequentialStream's Read and Write, then
    /// Seek. SeekOrigin's values are the native STREAM_SEEK values, so it passes through as is.
    /// </remarks>
    internal global::Windows.Win32.Foundation.HRESULT Seek(long dlibMove, global::System.IO.SeekOrigin dwOrigin, ulong* plibNewPosition)
    {
        return ((delegate* unmanaged[Stdcall]<IStream*, long, global::System.IO.SeekOrigin, ulong*, global::Windows.Win32.Foundation.HRESULT>)lpVtbl[5])((IStream*)global::System.Runtime.CompilerServices.Unsafe.AsPointer(ref this), dlibMove, dwOrigin, plibNewPosition);
    }

    /// <summary>
    /// With an IUnknown base, only the three IUnknown slots precede these methods, and the method
    /// order here sets the slot order: ISequentialStream's two methods, then IStream's own up to Stat.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("0000000C-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal interface Interface
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe global::Windows.Win32.Foundation.HRESULT Read(void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbRead);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe global::Windows.Win32.Foundation.HRESULT Write(void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbWritten);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe global::Windows.Win32.Foundation.HRESULT Seek(long dlibMove, global::System.IO.SeekOrigin dwOrigin, [global::System.Runtime.InteropServices.Optional] ulong* plibNewPosition);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        global::Windows.Win32.Foundation.HRESULT SetSize(ulong libNewSize);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe global::Windows.Win32.Foundation.HRESULT CopyTo(IStream* pstm, ulong cb, [global::System.Runtime.InteropServices.Optional] ulong* pcbRead, [global::System.Runtime.InteropServices.Optional] ulong* pcbWritten);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        global::Windows.Win32.Foundation.HRESULT Commit(uint grfCommitFlags);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        global::Windows.Win32.Foundation.HRESULT Revert();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        global::Windows.Win32.Foundation.HRESULT LockRegion(ulong libOffset, ulong cb, global::Windows.Win32.System.Com.LOCKTYPE dwLockType);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        global::Windows.Win32.Foundation.HRESULT UnlockRegion(ulong libOffset, ulong cb, uint dwLockType);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe global::Windows.Win32.Foundation.HRESULT Stat(global::Windows.Win32.System.Com.STATSTG* pstatstg, uint grfStatFlag);
    }
}
