/*
 * Wraps a pointer-sized handle value in its own type. It converts to and from nint only through
 * explicit casts, and it compares by that raw value alone: ==, !=, both Equals overloads and
 * GetHashCode all reduce to the one nint.
 */
namespace Windows.Win32.Foundation;

/// <summary>
/// Represents the Win32 HGLOBAL, a handle to a global memory block; a null handle means failure.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal readonly partial struct HGLOBAL : global::System.IEquatable<HGLOBAL>
{
    internal readonly nint Value;

    internal HGLOBAL(nint value) => this.Value = value;

    public static explicit operator nint(HGLOBAL value) => value.Value;

    public static explicit operator HGLOBAL(nint value) => new HGLOBAL(value);

    public static bool operator ==(HGLOBAL left, HGLOBAL right) => left.Value == right.Value;

    public static bool operator !=(HGLOBAL left, HGLOBAL right) => !(left == right);

    public bool Equals(HGLOBAL other) => this.Value == other.Value;

    /// <summary>
    /// A boxed HGLOBAL with the same value matches; any other type, or null, gives false.
    /// </summary>
    public override bool Equals(object? obj) => obj is HGLOBAL other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}
