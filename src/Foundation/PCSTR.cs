namespace Windows.Win32.Foundation;

/// <summary>
/// Represents the Win32 PCSTR, a pointer to a null-terminated string of 8-bit characters.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly unsafe partial struct PCSTR
{
    internal readonly byte* Value;

    internal PCSTR(byte* value) => this.Value = value;
}
