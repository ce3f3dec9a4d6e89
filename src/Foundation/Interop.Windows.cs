using global::System;
using global::System.CodeDom.Compiler;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.Marshalling;
using global::System.Threading;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Memory;
using static Windows.Win32.PInvoke;
namespace Windows.Win32.Foundation
{
    /// <summary>
    /// Represents a Win32 PCWSTR.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    internal readonly unsafe struct PCWSTR : IEquatable<PCWSTR>
    {
        internal readonly char* Value;
        internal PCWSTR(char* value) => Value = value;
        public static explicit operator char*(PCWSTR value) => value.Value;
        public static implicit operator PCWSTR(char* value) => new PCWSTR(value);
        public bool Equals(PCWSTR other) => Value == other.Value;
        public override bool Equals(object? obj) => obj is PCWSTR s && Equals(s);
        public override int GetHashCode() => (int)Value;
        internal int Length { get { char* p = Value; if (p == null) return 0; while (*p != '\0') p++; return checked((int)(p - Value)); } }
        public override string? ToString() => Value is not null ? new string(Value) : null;
        internal ReadOnlySpan<char> AsSpan() => Value is null ? default : new ReadOnlySpan<char>(Value, Length);
        private string DebuggerDisplay => ToString();
    }

    /// <summary>
    /// Represents a Win32 PWSTR.
    /// </summary>
    [DebuggerDisplay("{Value}")]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal readonly unsafe struct PWSTR : IEquatable<PWSTR>
    {
        internal readonly char* Value;
        internal PWSTR(char* value) => Value = value;
        internal PWSTR(nint value) : this((char*)value) { }
        public static implicit operator char*(PWSTR value) => value.Value;
        public static implicit operator PWSTR(char* value) => new PWSTR(value);
        public static bool operator ==(PWSTR left, PWSTR right) => left.Value == right.Value;
        public static bool operator !=(PWSTR left, PWSTR right) => !(left == right);
        public bool Equals(PWSTR other) => Value == other.Value;
        public override bool Equals(object? obj) => obj is PWSTR s && Equals(s);
        public override int GetHashCode() => (int)Value;
        public override string? ToString() => new PCWSTR(Value).ToString();
        public static implicit operator PCWSTR(PWSTR value) => new PCWSTR(value.Value);
        internal int Length => new PCWSTR(Value).Length;
        internal Span<char> AsSpan() => Value is null ? default : new Span<char>(Value, Length);
        private string DebuggerDisplay => ToString();
    }
}
namespace QuareFen.ComInterop
{
    /// <summary>
    /// Releases a COM object deterministically when disposed: a ComWrappers-created object gets its
    /// final release, any other disposable object is disposed.
    /// </summary>
    [WinRT.WinRTExposedType(typeof(WinRT.QuareFen_ComInteropVtableClasses.QuareFen_ComInterop_MarshaledInterfaceWinRTTypeDetails))]
    [WinRT.WinRTRuntimeClassName("Windows.Foundation.IClosable")]
    public sealed class ComReleaseHandle : IDisposable
    {
        private readonly object comObject;

        private ComReleaseHandle(object comObject)
        {
            this.comObject = comObject;
        }

        public static ComReleaseHandle Create(object comObject)
        {
            ArgumentNullException.ThrowIfNull(comObject);
            return new ComReleaseHandle(comObject);
        }

        public void Dispose()
        {
            if (comObject is ComObject wrapper)
            {
                wrapper.FinalRelease();
                return;
            }
            if (comObject is IDisposable disposable)
                disposable.Dispose();
        }
    }

    /// <summary>
    /// Turns an interface pointer into an opaque, single-use marshal packet (an OBJREF) that can be
    /// handed to another apartment, and back again into an object in the consuming apartment.
    /// </summary>
    /// <remarks>
    /// <c>CoMarshalInterface</c> uses the proxy/stub of the requested IID, so the proxy/stub has to be
    /// registered in every process that marshals or unmarshals such a pointer. Call
    /// <see cref="InProcessProxyStubRegistrar.Register"/> once before publishing or consuming.
    /// </remarks>
    [WinRT.WinRTExposedType(typeof(WinRT.QuareFen_ComInteropVtableClasses.QuareFen_ComInterop_MarshaledInterfaceWinRTTypeDetails))]
    [WinRT.WinRTRuntimeClassName("Windows.Foundation.IClosable")]
    public sealed class MarshaledInterface : IDisposable
    {
        private const uint MSHCTX_NOSHAREDMEM = 0x00000001u;
        private const uint MSHLFLAGS_NORMAL = 0x00000000u;
        private const int CO_E_OBJNOTCONNECTED = unchecked((int)0x800401FD);     // publisher released
        private const int RPC_E_DISCONNECTED = unchecked((int)0x80010108);       // same, RPC spelling
        private const int RPC_S_SERVER_UNAVAILABLE = unchecked((int)0x800706BA); // proxy cannot reach the owner apartment
        private const int RPC_E_INVALID_OBJREF = unchecked((int)0x8001011D);     // packet invalid or already consumed
        private const int REGDB_E_IIDNOTREG = unchecked((int)0x80040155);        // no proxy/stub registered for the IID

        private static readonly StrategyBasedComWrappers comWrappers = new();

        private readonly Guid interfaceId;
        private readonly byte[] packet;

        /// <summary>
        /// Marshal-state machine: <see cref="HandoffState.Outstanding"/> until exactly one of
        /// <see cref="MarkConsumed"/> or <see cref="Dispose"/> wins the single compare-exchange.
        /// </summary>
        private enum HandoffState
        {
            Outstanding = 0,
            Consumed = 1,
            Released = 2,
        }

        private int state;

        // Holds the managed object so it stays alive while the packet is in flight; dropped on
        // consumption or release.
        private object? instance;

        private MarshaledInterface(Guid interfaceId, byte[] packet, object instance)
        {
            this.interfaceId = interfaceId;
            this.packet = packet;
            this.instance = instance;
        }

        /// <summary>
        /// The raw marshal-packet bytes (an OBJREF). Opaque: never interpret or alter them.
        /// </summary>
        /// <exception cref="InvalidOperationException">The packet was already consumed; it is single-use.</exception>
        /// <exception cref="ObjectDisposedException">The packet was already released.</exception>
        public byte[] Packet
        {
            get
            {
                return Volatile.Read(ref state) switch
                {
                    (int)HandoffState.Outstanding => packet,
                    (int)HandoffState.Consumed => throw new InvalidOperationException(
                        $"The marshal packet for {interfaceId:B} was already consumed; it is single-use."),
                    _ => throw new ObjectDisposedException(nameof(MarshaledInterface)),
                };
            }
        }

        /// <summary>True until the packet was marked consumed (<see cref="MarkConsumed"/>) or released
        /// (<see cref="Dispose"/>).</summary>
        public bool IsOutstanding => Volatile.Read(ref state) == (int)HandoffState.Outstanding;

        /// <summary>
        /// Captures a marshal packet for <paramref name="instance"/> so it can be handed across an
        /// apartment boundary.
        /// </summary>
        /// <param name="interfaceId">The interface identifier to publish.</param>
        /// <param name="instance">The managed object to publish.</param>
        /// <remarks>
        /// Call <see cref="Dispose"/> for a packet nobody will consume; after <see cref="MarkConsumed"/>
        /// it is a no-op.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// The system cannot marshal the pointer, for example because no proxy/stub is registered for the
        /// IID in this process.
        /// </exception>
        public static unsafe MarshaledInterface Publish(Guid interfaceId, object instance)
        {
            ArgumentNullException.ThrowIfNull(instance);

            nint comPtr = comWrappers.GetOrCreateComInterfaceForObject(instance, CreateComInterfaceFlags.None);
            try
            {
                HGLOBAL hGlobal = default;
                IStream* stream = null;
                bool streamFilled = false;
                try
                {
                    HRESULT hr = CoGetMarshalSizeMax(out uint size, interfaceId, (IUnknown*)comPtr,
                        MSHCTX_NOSHAREDMEM, null, MSHLFLAGS_NORMAL);
                    ThrowOnPublishFailure(hr, interfaceId);

                    hGlobal = GlobalAlloc(GLOBAL_ALLOC_FLAGS.GHND, size);
                    if (hGlobal == default)
                        throw new OutOfMemoryException($"GlobalAlloc({size}) for a marshal packet failed.");

                    Marshal.ThrowExceptionForHR(CreateStreamOnHGlobal(hGlobal, fDeleteOnRelease: true, &stream));

                    hr = CoMarshalInterface(stream, interfaceId, (IUnknown*)comPtr,
                        MSHCTX_NOSHAREDMEM, null, MSHLFLAGS_NORMAL);
                    ThrowOnPublishFailure(hr, interfaceId);
                    streamFilled = true;

                    // Number of bytes actually written. The global block can be larger than the
                    // written data, so the written length bounds what we copy out.
                    ulong written = 0;
                    _ = stream->Seek(0, SeekOrigin.Current, &written);
                    if (written == 0 || written > GlobalSize(hGlobal) || written > int.MaxValue)
                        throw new InvalidOperationException(
                            $"The marshal stream reported an unusable written length of {written} bytes for {interfaceId:B}.");

                    byte[] bytes = new byte[written];
                    void* locked = GlobalLock(hGlobal);
                    if (locked is null)
                        throw new InvalidOperationException("GlobalLock on a freshly marshaled packet failed.");
                    try
                    {
                        new ReadOnlySpan<byte>(locked, bytes.Length).CopyTo(bytes);
                    }
                    finally
                    {
                        _ = GlobalUnlock(hGlobal);
                    }

                    return new MarshaledInterface(interfaceId, bytes, instance);
                }
                catch
                {
                    // Stream was filled but the packet could not be returned: release the OBJREF the
                    // stream now holds.
                    if (streamFilled && stream is not null)
                        TryReleaseMarshalData(stream);
                    throw;
                }
                finally
                {
                    if (stream is not null)
                    {
                        // CreateStreamOnHGlobal(fDeleteOnRelease: true) transfers ownership of the
                        // HGLOBAL to the stream: releasing the stream frees the block. Only when the
                        // stream was NOT created is the allocation ours still to free.
                        Marshal.Release((nint)stream);
                    }
                    else if (hGlobal != default)
                    {
                        _ = GlobalFree(hGlobal);
                    }
                }
            }
            finally
            {
                // Balances the AddRef taken by GetOrCreateComInterfaceForObject above.
                Marshal.Release(comPtr);
            }
        }

        /// <summary>
        /// Unmarshals <paramref name="packet"/> in the calling apartment and returns an object
        /// implementing <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type to project the result as.</typeparam>
        /// <param name="interfaceId">The expected interface identifier.</param>
        /// <param name="packet">Bytes produced by <see cref="MarshaledInterface.Packet"/>. Single-use:
        /// consumes the marshal data.</param>
        /// <exception cref="ArgumentException"><paramref name="packet"/> is empty.</exception>
        /// <exception cref="InvalidOperationException">
        /// The system cannot unmarshal the pointer (for example the publishing process has gone).
        /// </exception>
        public static unsafe T Consume<T>(Guid interfaceId, byte[] packet)
            where T : class
        {
            ArgumentNullException.ThrowIfNull(packet);
            if (packet.Length == 0)
                throw new ArgumentException("The marshal packet is empty.", nameof(packet));

            HGLOBAL hGlobal = default;
            IStream* stream = null;
            void* unmarshaled = null;
            try
            {
                hGlobal = CopyToHGlobal(packet);
                HRESULT hr = CreateStreamOnHGlobal(hGlobal, fDeleteOnRelease: true, &stream);
                Marshal.ThrowExceptionForHR(hr);

                hr = CoUnmarshalInterface(stream, interfaceId, out unmarshaled);
                if (hr.Failed)
                    throw DescribeConsumeFailure(hr, interfaceId);
                if (unmarshaled is null)
                    throw new InvalidOperationException(
                        $"CoUnmarshalInterface for {interfaceId:B} returned S_OK but a null pointer.");

                return comWrappers.GetOrCreateObjectForComInstance((nint)unmarshaled, CreateObjectFlags.UniqueInstance) as T
                    ?? throw new InvalidOperationException(
                        $"The marshaled pointer for {interfaceId:B} does not expose '{typeof(T).Name}' (QueryInterface failed). "
                        + "Check that the published object is COM-exposed ([GeneratedComClass]), that InProcessProxyStubRegistrar.Register() "
                        + "ran in this process, and that the IID is listed in InProcessProxyStubRegistrar.ProxiedInterfaceIids.");
            }
            finally
            {
                if (unmarshaled is not null)
                    Marshal.Release((nint)unmarshaled);
                if (stream is not null)
                    Marshal.Release((nint)stream);
                else if (hGlobal != default)
                    _ = GlobalFree(hGlobal);
            }
        }

        /// <summary>
        /// Records that the packet was unmarshaled and drops the managed reference. Idempotent; a
        /// no-op after Dispose.
        /// </summary>
        public void MarkConsumed()
        {
            if (TryClaim(HandoffState.Consumed))
                instance = null;
        }

        /// <summary>
        /// Releases the marshal data of an outstanding packet via <c>CoReleaseMarshalData</c>. A no-op
        /// once the packet was consumed or already released.
        /// </summary>
        /// <remarks>
        /// A release that finds the publisher gone or the marshal data already released is ignored;
        /// every other failure throws.
        /// </remarks>
        public unsafe void Dispose()
        {
            if (!TryClaim(HandoffState.Released))
                return;

            // Recreate a stream over the packet so CoReleaseMarshalData can release the marshaled data.
            HGLOBAL hGlobal = default;
            IStream* stream = null;
            try
            {
                hGlobal = CopyToHGlobal(packet);
                HRESULT hr = CreateStreamOnHGlobal(hGlobal, fDeleteOnRelease: true, &stream);
                Marshal.ThrowExceptionForHR(hr);

                hr = CoReleaseMarshalData(stream);
                if (hr.Failed && !IsNothingLeftToRelease(hr))
                    Marshal.ThrowExceptionForHR(hr);
            }
            finally
            {
                if (stream is not null)
                    Marshal.Release((nint)stream);
                else if (hGlobal != default)
                    _ = GlobalFree(hGlobal);

                instance = null;
            }
        }

        private bool TryClaim(HandoffState target)
            => Interlocked.CompareExchange(ref state, (int)target, (int)HandoffState.Outstanding) == (int)HandoffState.Outstanding;

        /// <summary>
        /// Best-effort cleanup once the OBJREF is already inside the stream. Swallows by design: the
        /// caller rethrows the error that caused this path.
        /// </summary>
        private static unsafe void TryReleaseMarshalData(IStream* stream)
        {
            try
            {
                _ = stream->Seek(0, SeekOrigin.Begin, null);
                _ = CoReleaseMarshalData(stream);
            }
            catch
            {
            }
        }

        /// <summary>Copies the packet bytes into a fresh movable global block (stream-owned afterwards).</summary>
        private static unsafe HGLOBAL CopyToHGlobal(byte[] bytes)
        {
            HGLOBAL hGlobal = GlobalAlloc(GLOBAL_ALLOC_FLAGS.GHND, (nuint)bytes.Length);
            if (hGlobal == default)
                throw new OutOfMemoryException($"GlobalAlloc({bytes.Length}) for a marshal packet failed.");

            void* locked = GlobalLock(hGlobal);
            if (locked is null)
            {
                _ = GlobalFree(hGlobal);
                throw new InvalidOperationException("GlobalLock on a marshal-packet buffer failed.");
            }
            try
            {
                bytes.AsSpan().CopyTo(new Span<byte>(locked, bytes.Length));
            }
            finally
            {
                _ = GlobalUnlock(hGlobal);
            }

            return hGlobal;
        }

        /// <summary>True when the HRESULT means the publishing process/apartment is gone or unreachable.</summary>
        private static bool IsPublisherGone(int hr)
            => hr == CO_E_OBJNOTCONNECTED
               || hr == RPC_E_DISCONNECTED
               || hr == RPC_S_SERVER_UNAVAILABLE;

        /// <summary>
        /// True when Dispose found nothing left to release: the publisher is gone, or the marshal data
        /// is no longer valid.
        /// </summary>
        private static bool IsNothingLeftToRelease(int hr)
            => IsPublisherGone(hr) || hr == RPC_E_INVALID_OBJREF;

        private static void ThrowOnPublishFailure(int hr, Guid interfaceId)
        {
            if (hr == REGDB_E_IIDNOTREG)
            {
                throw new InvalidOperationException(
                    $"No proxy/stub is registered in THIS process for {interfaceId:B}, so the interface pointer cannot be marshaled. " +
                    "Marshaling needs the proxy/stub on the publishing side as well as the consuming side: call " +
                    "InProcessProxyStubRegistrar.Register() before publishing, and add the IID to " +
                    "InProcessProxyStubRegistrar.ProxiedInterfaceIids (and to the IDL the proxy/stub DLL is generated from).",
                    Marshal.GetExceptionForHR(hr));
            }
            Marshal.ThrowExceptionForHR(hr);
        }

        private static Exception DescribeConsumeFailure(int hr, Guid interfaceId)
        {
            if (IsPublisherGone(hr))
            {
                return new InvalidOperationException(
                    $"The process that published the interface pointer for {interfaceId:B} is no longer reachable (HRESULT 0x{hr:X8}).",
                    Marshal.GetExceptionForHR(hr));
            }
            if (hr == RPC_E_INVALID_OBJREF)
            {
                return new InvalidOperationException(
                    $"The marshal packet for {interfaceId:B} is not a valid OBJREF, or it has already been consumed " +
                    $"(HRESULT 0x{hr:X8}). A packet is single-use.",
                    Marshal.GetExceptionForHR(hr));
            }
            return new InvalidOperationException(
                $"CoUnmarshalInterface for {interfaceId:B} failed with HRESULT 0x{hr:X8}.",
                Marshal.GetExceptionForHR(hr));
        }
    }

    /// <summary>
    /// Registers the proxy/stub class object of the proxy/stub DLL in this process via
    /// <c>CoRegisterClassObject</c>, and routes the proxied interface IIDs to it via
    /// <c>CoRegisterPSClsid</c>.
    /// </summary>
    public static partial class InProcessProxyStubRegistrar
    {
        private const int CLSCTX_INPROC_SERVER = 1;
        private const int REGCLS_MULTIPLEUSE = 1;
        private const string ProxyStubDllName = "QuareFen.ComInterop.ProxyStub.dll";

        private static readonly Guid[] ProxiedInterfaceIids =
        {
            new("1448581a-1281-4532-9ae4-cba72831069a"),
            new("e9095aca-1992-4ef7-9bee-398f6e1fcec0"),
            new("ef8be053-3518-4850-8d42-cf2bdec4a1ab"),
            new("fe8b74cc-05e5-485d-b5cc-86d18f291f19"),
        };

        private static readonly Guid IID_IPSFactoryBuffer = new("d5f569d0-593b-101a-b569-08002b2dbf7a");

        private static readonly object syncRoot = new();
        private static bool registered;

        /// <summary>
        /// Idempotently registers the proxy/stub class object and the proxied interface IIDs in this
        /// process.
        /// </summary>
        /// <remarks>
        /// Must run in every process that publishes or consumes interface pointers, before the first
        /// <see cref="MarshaledInterface.Publish"/>/<see cref="MarshaledInterface.Consume{T}"/> call.
        /// </remarks>
        /// <exception cref="InvalidOperationException">The proxy/stub factory could not be obtained or registered.</exception>
        public static void Register()
        {
            lock (syncRoot)
            {
                if (registered)
                    return;

                // The proxy/stub class is identified by the first proxied IID; its IPSFactoryBuffer is
                // taken directly from the proxy/stub DLL's DllGetClassObject.
                Guid proxyStubClsid = ProxiedInterfaceIids[0];
                int hr = Native.DllGetClassObject(in proxyStubClsid, in IID_IPSFactoryBuffer, out nint factoryPtr);
                if (hr < 0)
                {
                    throw new InvalidOperationException(
                        $"DllGetClassObject(clsid={proxyStubClsid:B}, iid=IPSFactoryBuffer) in '{ProxyStubDllName}' failed with HRESULT 0x{hr:X8}.",
                        Marshal.GetExceptionForHR(hr));
                }
                if (factoryPtr == nint.Zero)
                {
                    throw new InvalidOperationException(
                        $"DllGetClassObject(clsid={proxyStubClsid:B}, iid=IPSFactoryBuffer) in '{ProxyStubDllName}' returned S_OK but a null factory pointer.");
                }

                uint registrationCookie = 0;
                bool registeredClassObject = false;
                try
                {
                    hr = Ole32.CoRegisterClassObject(
                        in proxyStubClsid,
                        factoryPtr,
                        CLSCTX_INPROC_SERVER,
                        REGCLS_MULTIPLEUSE,
                        out registrationCookie);
                    if (hr < 0)
                    {
                        throw new InvalidOperationException(
                            $"CoRegisterClassObject(clsid={proxyStubClsid:B}) for '{ProxyStubDllName}' failed with HRESULT 0x{hr:X8}.",
                            Marshal.GetExceptionForHR(hr));
                    }
                    registeredClassObject = true;

                    foreach (Guid iid in ProxiedInterfaceIids)
                    {
                        hr = Ole32.CoRegisterPSClsid(in iid, in proxyStubClsid);
                        if (hr < 0)
                        {
                            throw new InvalidOperationException(
                                $"CoRegisterPSClsid(iid={iid:B}, clsid={proxyStubClsid:B}) for '{ProxyStubDllName}' failed with HRESULT 0x{hr:X8}.",
                                Marshal.GetExceptionForHR(hr));
                        }
                    }

                    // The registration is kept for the lifetime of this process.
                    registered = true;
                }
                catch
                {
                    // Partial registration must not leave the class object registered.
                    if (registeredClassObject)
                        _ = Ole32.CoRevokeClassObject(registrationCookie);
                    throw;
                }
                finally
                {
                    // CoRegisterClassObject AddRefs the object it holds; our reference is ours to drop.
                    _ = Marshal.Release(factoryPtr);
                }
            }
        }

        private static partial class Native
        {
            [LibraryImport(ProxyStubDllName)]
            [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvStdcall) })]
            public static partial int DllGetClassObject(in Guid rclsid, in Guid riid, out nint ppv);
        }

        private static partial class Ole32
        {
            [LibraryImport("ole32.dll")]
            public static partial int CoRevokeClassObject(uint dwRegister);

            [LibraryImport("ole32.dll")]
            public static partial int CoRegisterClassObject(
                in Guid rclsid,
                nint pUnk,
                int dwClsContext,
                int flags,
                out uint lpdwRegister);

            [LibraryImport("ole32.dll")]
            public static partial int CoRegisterPSClsid(in Guid riid, in Guid rclsid);
        }
    }
}
namespace Windows.Win32
{
    internal interface IComIID
    {
        abstract static ref readonly Guid Guid { get; }
    }
    internal interface IVTable
    {
        abstract static unsafe Windows.Win32.System.Com.IUnknown.Vtbl* VTable { get; }
    }
}
namespace Windows.Win32.System.Com
{
    /// <summary>
    /// Represents the Win32 union CLSCTX.
    /// </summary>
    [Flags]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal enum CLSCTX : uint
    {
        CLSCTX_INPROC_SERVER = 0x1,
        CLSCTX_INPROC_HANDLER = 0x2,
        CLSCTX_LOCAL_SERVER = 0x4,
        CLSCTX_INPROC_SERVER16 = 0x8,
        CLSCTX_REMOTE_SERVER = 0x10,
        CLSCTX_INPROC_HANDLER16 = 0x20,
        CLSCTX_RESERVED1 = 0x40,
        CLSCTX_RESERVED2 = 0x80,
        CLSCTX_RESERVED3 = 0x100,
        CLSCTX_RESERVED4 = 0x200,
        CLSCTX_NO_CODE_DOWNLOAD = 0x400,
        CLSCTX_RESERVED5 = 0x800,
        CLSCTX_NO_CUSTOM_MARSHAL = 0x1000,
        CLSCTX_ENABLE_CODE_DOWNLOAD = 0x2000,
        CLSCTX_NO_FAILURE_LOG = 0x4000,
        CLSCTX_DISABLE_AAA = 0x8000,
        CLSCTX_ENABLE_AAA = 0x10000,
        CLSCTX_FROM_DEFAULT_CONTEXT = 0x20000,
        CLSCTX_ACTIVATE_X86_SERVER = 0x40000,
        CLSCTX_ACTIVATE_32_BIT_SERVER = 0x40000,
        CLSCTX_ACTIVATE_64_BIT_SERVER = 0x80000,
        CLSCTX_ENABLE_CLOAKING = 0x100000,
        CLSCTX_APPCONTAINER = 0x400000,
        CLSCTX_ACTIVATE_AAA_AS_IU = 0x800000,
        CLSCTX_RESERVED6 = 0x1000000,
        CLSCTX_ACTIVATE_ARM32_SERVER = 0x2000000,
        CLSCTX_ALLOW_LOWER_TRUST_REGISTRATION = 0x4000000,
        CLSCTX_PS_DLL = 0x80000000U,
        CLSCTX_ALL = CLSCTX_INPROC_SERVER | CLSCTX_INPROC_HANDLER | CLSCTX_LOCAL_SERVER | CLSCTX_REMOTE_SERVER,
        CLSCTX_SERVER = CLSCTX_INPROC_SERVER | CLSCTX_LOCAL_SERVER | CLSCTX_REMOTE_SERVER,
    }
}
namespace Windows.Win32.System.Com
{
    /// <summary>
    /// Represents the Win32 enum LOCKTYPE.
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal enum LOCKTYPE : int
    {
        LOCK_WRITE = 1,
        LOCK_EXCLUSIVE = 2,
        LOCK_ONLYONCE = 4,
    }
}
namespace Windows.Win32.System.Com
{
    /// <summary>
    /// Represents the Win32 union REGCLS.
    /// </summary>
    [Flags]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal enum REGCLS : int
    {
        REGCLS_SINGLEUSE = 0,
        REGCLS_MULTIPLEUSE = 1,
        REGCLS_MULTI_SEPARATE = 2,
        REGCLS_SUSPENDED = 4,
        REGCLS_SURROGATE = 8,
        REGCLS_AGILE = 16,
    }
}
namespace Windows.Win32.System.Com
{
    /// <summary>
    /// Represents the Win32 union STGM.
    /// </summary>
    [Flags]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal enum STGM : uint
    {
        STGM_DIRECT = 0x0,
        STGM_TRANSACTED = 0x10000,
        STGM_SIMPLE = 0x8000000,
        STGM_READ = 0x0,
        STGM_WRITE = 0x1,
        STGM_READWRITE = 0x2,
        STGM_SHARE_DENY_NONE = 0x40,
        STGM_SHARE_DENY_READ = 0x30,
        STGM_SHARE_DENY_WRITE = 0x20,
        STGM_SHARE_EXCLUSIVE = 0x10,
        STGM_PRIORITY = 0x40000,
        STGM_DELETEONRELEASE = 0x4000000,
        STGM_NOSCRATCH = 0x100000,
        STGM_CREATE = 0x1000,
        STGM_CONVERT = 0x20000,
        STGM_FAILIFTHERE = 0x0,
        STGM_NOSNAPSHOT = 0x200000,
        STGM_DIRECT_SWMR = 0x400000,
    }
}
namespace Windows.Win32.System.Memory
{
    /// <summary>
    /// Represents the Win32 union GLOBAL_ALLOC_FLAGS.
    /// </summary>
    [Flags]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal enum GLOBAL_ALLOC_FLAGS : uint
    {
        GHND = 0x42,
        GMEM_FIXED = 0x0,
        GMEM_MOVEABLE = 0x2,
        GMEM_ZEROINIT = 0x40,
        GPTR = 0x40,
    }
}
