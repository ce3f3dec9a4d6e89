namespace Windows.Win32.System.Com;

#pragma warning disable CS0169, CS0649

/// <summary>
/// Statistics of a storage or stream object, as IStream.Stat fills them; the field order is the
/// native layout.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal partial struct STATSTG
{
    /// <summary>Allocated by Stat unless STATFLAG_NONAME is asked; freed with CoTaskMemFree.</summary>
    internal global::Windows.Win32.Foundation.PWSTR pwcsName;
    internal uint type;
    internal ulong cbSize;
    internal global::System.Runtime.InteropServices.ComTypes.FILETIME mtime;
    internal global::System.Runtime.InteropServices.ComTypes.FILETIME ctime;
    internal global::System.Runtime.InteropServices.ComTypes.FILETIME atime;
    internal global::Windows.Win32.System.Com.STGM grfMode;
    internal global::Windows.Win32.System.Com.LOCKTYPE grfLocksSupported;
    internal global::System.Guid clsid;
    internal uint grfStateBits;
    internal uint reserved;
}
