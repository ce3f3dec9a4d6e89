namespace Windows.Win32.Foundation;

/// <summary>
/// Represents the Win32 HMODULE, the handle of a loaded module; a null handle means failure.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly partial struct HMODULE
{
    internal readonly nint Value;

    internal HMODULE(nint value) => this.Value = value;

    public static explicit operator nint(HMODULE value) => value.Value;

    public static explicit operator HMODULE(nint value) => new HMODULE(value);
}
