namespace Windows.Win32.Foundation;

/// <summary>
/// Represents the Win32 HRESULT: a negative value is a failure, zero or a positive value a success.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly partial struct HRESULT
{
    internal readonly int Value;

    internal HRESULT(int value) => this.Value = value;

    public static implicit operator int(HRESULT value) => value.Value;

    public static explicit operator HRESULT(int value) => new HRESULT(value);

    internal bool Failed => this.Value < 0;

    internal bool Succeeded => this.Value >= 0;
}
