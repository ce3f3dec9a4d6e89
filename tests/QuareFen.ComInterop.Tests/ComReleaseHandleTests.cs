using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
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

    private static int ReferenceCount(nint pointer)
    {
        Marshal.AddRef(pointer);
        return Marshal.Release(pointer);
    }

    [Fact]
    public void Dispose_GivesAComObjectItsFinalRelease()
    {
        var comWrappers = new StrategyBasedComWrappers();
        nint pointer = comWrappers.GetOrCreateComInterfaceForObject(new Adder(), CreateComInterfaceFlags.None);
        try
        {
            object wrapper = comWrappers.GetOrCreateObjectForComInstance(pointer, CreateObjectFlags.UniqueInstance);
            int held = ReferenceCount(pointer);

            ComReleaseHandle.Create(wrapper).Dispose();

            Assert.True(ReferenceCount(pointer) < held);
            GC.KeepAlive(wrapper);
        }
        finally
        {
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
