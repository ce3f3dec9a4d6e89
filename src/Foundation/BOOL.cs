namespace Windows.Win32.Foundation;

/// <summary>
/// Represents the Win32 BOOL, a 32-bit integer in which any non-zero value is true.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly partial struct BOOL
{
    internal readonly int Value;

    internal BOOL(bool value) => this.Value = value ? 1 : 0;

    public static implicit operator bool(BOOL value) => value.Value != 0;

    public static implicit operator BOOL(bool value) => new BOOL(value);
}
