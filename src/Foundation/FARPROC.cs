namespace Windows.Win32.Foundation;

#pragma warning disable CS0169, CS0649

/// <summary>
/// Represents the Win32 FARPROC, the address of an exported function; null when the export is missing.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly partial struct FARPROC
{
    internal readonly nint Value;
}
