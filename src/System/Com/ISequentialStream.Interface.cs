namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

internal partial struct ISequentialStream
{
    /// <summary>Queries for a supported interface and provides access to that interface if supported.</summary>
    /// <param name="riid"><para>Type: <b>REFIID</b> <a href="https://learn.microsoft.com/windows/desktop/WinProg/windows-data-types">GUID</a>*</para><para>An interface identifier.</para></param>
    /// <param name="ppvObject"><para>Type: <b>void**</b></para><para>Pointer to a variable that receives an interface pointer for the requested interface.</para></param>
    /// <returns><para>Type: <b>HRESULT</b></para> <para>A reference to the interface was acquired successfully.</para></returns>
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface(in global::System.Guid riid, out void* ppvObject)
    {
        // Pins the caller's Guid and output variable so the pointer overload gets stable
        // addresses; the native call writes the result through that address.
        fixed (void** ppvObject_local = &ppvObject)
        fixed (global::System.Guid* riid_local = &riid)
        {
            return this.QueryInterface(riid_local, ppvObject_local);
        }
    }

    /// <summary>Reads a specified number of bytes from the stream object into memory starting at the current seek pointer.</summary>
    /// <param name="pv"><para>Type: <b>void*</b></para><para>The buffer into which the stream is read.</para></param>
    /// <param name="cb">
    /// <para>Type: <b>ULONG</b></para>
    /// <para>The number of bytes of data to read from the stream object.</para>
    /// </param>
    /// <param name="pcbRead">
    /// <para>Type: <b>ULONG*</b></para>
    /// <para>
    /// A pointer to a <b>ULONG</b> variable that receives the actual number of bytes
    /// read from the stream object.
    /// </para>
    /// <para>
    /// If the value of the <i>cb</i> parameter is 0, the number of bytes read is
    /// zero. The <i>pcbRead</i> parameter can be <b>NULL</b> only if the
    /// <i>cb</i> parameter is 0.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>HRESULT</b></para>
    /// <para>If the function succeeds, it returns <b>S_OK</b>.</para>
    /// <para>
    /// If this method encounters a <a
    /// href="https://learn.microsoft.com/windows/desktop/Stg/context-querying-for-and-handling-read-write-and-stat-errors">read error</a>, it returns
    /// <b>STG_E_READFAULT</b>.
    /// </para>
    /// <para>
    /// If this method encounters a <a
    /// href="https://learn.microsoft.com/windows/desktop/Stg/context-querying-for-and-handling-read-write-and-stat-errors">seek error</a> to an
    /// unaligned or otherwise bad position, it returns <b>STG_E_SEEKERROR</b>.
    /// </para>
    /// <para>
    /// If there is a problem reading the data, both <i>pv</i> and
    /// <i>*pcbRead</i> should be assumed to contain invalid data.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// For each implementation of <b>Read</b> defined, the number of bytes actually read is such
    /// that seek commands are never given the capacity to cause a seek error. For example, if a seek command
    /// starting at beginning of the stream specifies sizeof(ULARGE_INTEGER), it is guaranteed to succeed.
    /// </para>
    /// </remarks>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe Windows.Win32.Foundation.HRESULT Read(ISequentialStream* pThis, void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbRead)
    {
        // Native callers reach this through the vtable, and no managed exception may cross back to
        // them, so every failure ends up as an HRESULT.
        try
        {
            // Finds the managed object behind the native this pointer; a failed lookup is returned
            // unchanged, and pv and pcbRead are left untouched.
            Windows.Win32.Foundation.HRESULT __result = ComHelpers.UnwrapCCW<ISequentialStream, ISequentialStream.Interface>(pThis, out var __unwrappedThis);
            if (__result.Failed)
            {
                return __result;
            }

            return __unwrappedThis.Read(pv, cb, pcbRead);
        }
        catch (global::System.Exception e)
        {
            // The exception's HResult becomes the return value, so the native caller sees a
            // failure code instead of an unwound stack.
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <summary>Writes a specified number of bytes into the stream object starting at the current seek pointer.</summary>
    /// <param name="pv">
    /// <para>Type: <b>const void*</b></para>
    /// <para>The buffer from which the stream is written.</para>
    /// </param>
    /// <param name="cb">
    /// <para>Type: <b>ULONG</b></para>
    /// <para>The number of bytes to attempt to write into the stream.</para>
    /// </param>
    /// <param name="pcbWritten">
    /// <para>Type: <b>ULONG*</b></para>
    /// <para>
    /// A pointer to a <b>ULONG</b> variable that receives the actual number of bytes
    /// written into the stream object.
    /// </para>
    /// <para>
    /// If the value of the <i>cb</i> parameter is 0, the number of bytes written is
    /// zero. The <i>pcbWritten</i> parameter can be <b>NULL</b> only only if the
    /// <i>cb</i> parameter is 0.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>HRESULT</b></para>
    /// <para>
    /// If the function succeeds, it returns S_OK. If an error has occurred in trying to write the data, this method returns
    /// STG_E_MEDIUMFULL.
    /// </para>
    /// <para>
    /// If the number of bytes actually written is different from the number requested to be written,
    /// <b>Write</b> returns STG_E_MEDIUMFULL and prevents the requested-but-unwritten bytes from
    /// overwriting subsequent data.
    /// </para>
    /// <para>
    /// In other cases of failure, this method returns STG_E_CANTSAVE or other standard error
    /// codes.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// For each implementation of <b>Write</b> defined, the number of bytes actually written is such that seek
    /// commands are never given the capacity to cause a seek error. For example, if a seek command ends exactly at
    /// the end of what is effectively the stream, a sufficiently long write either succeeds at writing the specified
    /// number of bytes, or extends the end of the stream to accommodate those bytes.
    /// </para>
    /// </remarks>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe Windows.Win32.Foundation.HRESULT Write(ISequentialStream* pThis, void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbWritten)
    {
        // Same shape as Read: unwrap, delegate, and turn any exception into an HRESULT, since
        // exceptions cannot propagate to the native caller.
        try
        {
            Windows.Win32.Foundation.HRESULT __result = ComHelpers.UnwrapCCW<ISequentialStream, ISequentialStream.Interface>(pThis, out var __unwrappedThis);
            if (__result.Failed)
            {
                return __result;
            }

            return __unwrappedThis.Write(pv, cb, pcbWritten);
        }
        catch (global::System.Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="QueryInterface(in global::System.Guid, out void*)"/>
    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface<T>(out T* ppv) where T : unmanaged
    {
        // The IID comes from T's Guid attribute, so T must be a COM struct whose Guid matches the
        // interface wanted.
        global::System.Guid iid = typeof(T).GUID;
        void* ifacePtr;

        var ret = this.QueryInterface(&iid, &ifacePtr);

        // On success the caller owns one reference on the returned interface and must release it.
        if (ret.Succeeded)
        {
            ppv = (T*)ifacePtr;
        }
        else
        {
            // On failure ppv is cleared so the caller never sees a stale pointer.
            ppv = null;
        }

        return ret;
    }

    /// <summary>
    /// Must stay equal to the Guid attributes on this struct and on Interface; if they differ,
    /// QueryInterface hands back a different interface than expected.
    /// </summary>
    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x0C733A30, 0x2A1C, 0x11CE, 0xAD, 0xE5, 0x00, 0xAA, 0x00, 0x44, 0x77, 0x3D);

    /// <summary>
    /// With an IUnknown base, only the three IUnknown slots precede these methods, and the method
    /// order here sets the slot order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
    internal interface Interface
    {
        /// <summary>
        /// PreserveSig returns the HRESULT unchanged instead of throwing, so callers must check it
        /// themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe Windows.Win32.Foundation.HRESULT Read(void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbRead);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe Windows.Win32.Foundation.HRESULT Write(void* pv, uint cb, [global::System.Runtime.InteropServices.Optional] uint* pcbWritten);
    }

    /// <summary>
    /// Field order is the binary vtable layout that native callers index into: the three IUnknown
    /// slots, then Read and Write. Reordering breaks every call.
    /// </summary>
    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<ISequentialStream*, global::System.Guid*, void**, Windows.Win32.Foundation.HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<ISequentialStream*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<ISequentialStream*, uint> Release_3;
        internal unsafe delegate* unmanaged[Stdcall]<ISequentialStream*, void*, uint, uint*, Windows.Win32.Foundation.HRESULT> Read_4;
        internal unsafe delegate* unmanaged[Stdcall]<ISequentialStream*, void*, uint, uint*, Windows.Win32.Foundation.HRESULT> Write_5;
    }
}
