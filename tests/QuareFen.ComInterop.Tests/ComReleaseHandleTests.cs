/*
 * Tests ComReleaseHandle.Create(...).Dispose() on two kinds of target: a consumed COM object,
 * whose reference count must drop, and a plain IDisposable, which must be disposed exactly once. A
 * null target must throw.
 */
using System.Runtime.InteropServices;
using QuareFen.ComInterop;
using Xunit;

namespace QuareFen.ComInterop.Tests;

public class ComReleaseHandleTests
{
    private sealed class CountingDisposable : IDisposable
    {
        public int DisposeCount { get; private set; }

        public void Dispose() => DisposeCount++;
    }

    /// <summary>
    /// Reads the current count without changing it: AddRef then Release leaves the count as it was,
    /// and Release returns the count after its decrement.
    /// </summary>
    private static int ReferenceCount(nint pointer)
    {
        Marshal.AddRef(pointer);
        return Marshal.Release(pointer);
    }

    [Fact]
    public void Dispose_GivesAConsumedObjectItsFinalRelease()
    {
        using MarshaledInterface published = MarshaledInterfaceTests.PublishAdder();
        IAdder consumed = MarshaledInterface.Consume<IAdder>(Adder.Iid, published.Packet);
        published.MarkConsumed();
        Assert.True(ComWrappers.TryGetComInstance(consumed, out nint pointer));
        try
        {
            int held = ReferenceCount(pointer);

            ComReleaseHandle.Create(consumed).Dispose();

            Assert.True(ReferenceCount(pointer) < held);
        }
        finally
        {
            // Balances the reference that TryGetComInstance added to the returned pointer.
            Marshal.Release(pointer);
        }
    }

    [Fact]
    public void Dispose_DisposesAnObjectThatIsOnlyDisposable()
    {
        var target = new CountingDisposable();

        ComReleaseHandle.Create(target).Dispose();

        Assert.Equal(1, target.DisposeCount);
    }

    [Fact]
    public void Create_RejectsNull()
    {
        Assert.Throws<ArgumentNullException>(() => ComReleaseHandle.Create(null!));
    }
}
