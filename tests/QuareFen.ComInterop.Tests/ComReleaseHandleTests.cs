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
