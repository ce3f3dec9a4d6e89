using QuareFen.ComInterop;
using Xunit;

namespace QuareFen.ComInterop.Tests;

public class MarshaledInterfaceTests
{
    [Fact]
    public void Consume_RejectsAnEmptyPacket()
    {
        Assert.Throws<ArgumentException>(() => MarshaledInterface.Consume<object>(Guid.NewGuid(), Array.Empty<byte>()));
    }
}
