namespace Windows.Win32;

/// <summary>
/// A <see cref="SafeHandle"/> for HANDLE values that must be released by calling FreeLibrary.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal class FreeLibrarySafeHandle : global::System.Runtime.InteropServices.SafeHandle
{
    /// <summary>
    /// LoadLibrary reports failure with a null module, so zero is the invalid value here.
    /// </summary>
    private static readonly nint INVALID_HANDLE_VALUE = new global::System.IntPtr(0);

    /// <summary>
    /// Initializes a new instance of the <see cref="FreeLibrarySafeHandle"/> class as an invalid handle.
    /// </summary>
    internal FreeLibrarySafeHandle()
        : base(INVALID_HANDLE_VALUE, true)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreeLibrarySafeHandle"/> class with the specified preexisting handle.
    /// </summary>
    /// <param name="preexistingHandle">An <see cref="global::System.IntPtr"/> object that represents the pre-existing handle to use.</param>
    /// <param name="ownsHandle"><see langword="true"/> to reliably let <see cref="FreeLibrarySafeHandle"/> release the handle during the finalization phase; otherwise, <see langword="false"/> (not recommended).</param>
    internal FreeLibrarySafeHandle(global::System.IntPtr preexistingHandle, bool ownsHandle = true)
        : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        // The base starts out invalid and the real value is set afterwards; a null module stays
        // invalid, and ReleaseHandle never runs for it.
        this.SetHandle(preexistingHandle);
    }

    /// <inheritdoc/>
    public override bool IsInvalid => this.handle.ToInt64() == 0;

    /// <inheritdoc/>
    protected override bool ReleaseHandle()
    {
        // Runs at most once, on dispose or finalization, and only when ownsHandle was true and the
        // handle is valid.
        return global::Windows.Win32.PInvoke.FreeLibrary((global::Windows.Win32.Foundation.HMODULE)handle);
    }
}
