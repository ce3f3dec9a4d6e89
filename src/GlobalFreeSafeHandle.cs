namespace Windows.Win32;

/// <summary>
/// A <see cref="SafeHandle"/> for HANDLE values that must be released by calling GlobalFree.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal class GlobalFreeSafeHandle : global::System.Runtime.InteropServices.SafeHandle
{
    /// <summary>
    /// The default value is -1, yet IsInvalid also treats zero as invalid, because GlobalAlloc
    /// reports failure with a null handle.
    /// </summary>
    private static readonly nint INVALID_HANDLE_VALUE = new global::System.IntPtr(-1);

    /// <summary>
    /// Initializes a new instance of the <see cref="GlobalFreeSafeHandle"/> class as an invalid handle.
    /// </summary>
    internal GlobalFreeSafeHandle()
        : base(INVALID_HANDLE_VALUE, true)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GlobalFreeSafeHandle"/> class with the specified preexisting handle.
    /// </summary>
    /// <param name="preexistingHandle">An <see cref="global::System.IntPtr"/> object that represents the pre-existing handle to use.</param>
    /// <param name="ownsHandle"><see langword="true"/> to reliably let <see cref="GlobalFreeSafeHandle"/> release the handle during the finalization phase; otherwise, <see langword="false"/> (not recommended).</param>
    internal GlobalFreeSafeHandle(global::System.IntPtr preexistingHandle, bool ownsHandle = true)
        : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        this.SetHandle(preexistingHandle);
    }

    /// <inheritdoc/>
    public override bool IsInvalid => this.handle.ToInt64() == -1 || this.handle.ToInt64() == 0;

    /// <inheritdoc/>
    protected override bool ReleaseHandle()
    {
        // GlobalFree returns null on success and the original handle on failure, so success means
        // a comparison with default.
        return global::Windows.Win32.PInvoke.GlobalFree((global::Windows.Win32.Foundation.HGLOBAL)handle) == default;
    }
}
