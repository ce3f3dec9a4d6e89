/*
 * Exercises the publish/consume lifecycle of MarshaledInterface. A packet is published on one
 * thread and turned back into a working IAdder on a thread-pool thread, and a packet works only
 * once. Dispose and MarkConsumed decide whether unconsumed marshal data is released. Each
 * publishing test first calls InProcessProxyStubRegistrar.Register, which may be called more than
 * once.
 */
using QuareFen.ComInterop;
using Xunit;

namespace QuareFen.ComInterop.Tests;

public class MarshaledInterfaceTests
{
    /// <summary>
    /// Registers the proxy/stub before publishing, since Publish throws for an IID that has no
    /// proxy/stub, as the unregistered-IID test shows.
    /// </summary>
    internal static MarshaledInterface PublishAdder()
    {
        InProcessProxyStubRegistrar.Register();
        return MarshaledInterface.Publish(Adder.Iid, new Adder());
    }

    /// <summary>
    /// Task.Run moves both the consume and the Add call onto a thread-pool thread rather than the
    /// test's own, so the packet must carry the object across threads.
    /// </summary>
    private static Task<int> AddOnAnotherThread(byte[] packet, int left, int right)
        => Task.Run(() => MarshaledInterface.Consume<IAdder>(Adder.Iid, packet).Add(left, right));

    [Fact]
    public void Register_TwiceRoutesTheProxiedIidToTheProxyStub()
    {
        InProcessProxyStubRegistrar.Register();
        InProcessProxyStubRegistrar.Register();

        using MarshaledInterface published = MarshaledInterface.Publish(Adder.Iid, new Adder());

        Assert.True(published.IsOutstanding);
    }

    [Fact]
    public void Publish_GivesAnOutstandingPacket()
    {
        using MarshaledInterface published = PublishAdder();

        Assert.True(published.IsOutstanding);
        Assert.NotEmpty(published.Packet);
    }

    [Fact]
    public async Task Consume_OnAnotherThread_ReachesThePublishedObject()
    {
        using MarshaledInterface published = PublishAdder();

        Assert.Equal(42, await AddOnAnotherThread(published.Packet, 2, 40));
    }

    [Fact]
    public void Consume_RejectsAnEmptyPacket()
    {
        Assert.Throws<ArgumentException>(() => MarshaledInterface.Consume<IAdder>(Adder.Iid, Array.Empty<byte>()));
    }

    [Fact]
    public async Task Consume_ASecondTime_ThrowsBecauseAPacketIsSingleUse()
    {
        using MarshaledInterface published = PublishAdder();
        // The bytes are kept before the first consume; the second consume reuses the same bytes
        // and must throw.
        byte[] packet = published.Packet;
        await AddOnAnotherThread(packet, 1, 1);

        var error = await Assert.ThrowsAsync<InvalidOperationException>(() => AddOnAnotherThread(packet, 1, 1));
        Assert.Contains("already been consumed", error.Message);
    }

    [Fact]
    public void Publish_ThrowsNamingTheRegistrar_ForAnIidWithNoProxyStub()
    {
        InProcessProxyStubRegistrar.Register();

        var error = Assert.Throws<InvalidOperationException>(
            () => MarshaledInterface.Publish(new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), new Adder()));
        Assert.Contains(nameof(InProcessProxyStubRegistrar), error.Message);
    }

    [Fact]
    public void Publish_Throws_ForAnObjectWithoutTheInterface()
    {
        InProcessProxyStubRegistrar.Register();

        Assert.Throws<InvalidCastException>(() => MarshaledInterface.Publish(Adder.Iid, new object()));
    }

    [Fact]
    public async Task MarkConsumed_SettlesThePacket_SoDisposeReleasesNothing()
    {
        MarshaledInterface published = PublishAdder();
        byte[] packet = published.Packet;

        // Marking consumed before Dispose leaves the packet's data alive, so the saved bytes still
        // yield 2 + 3 = 5 afterwards. Packet then throws InvalidOperationException rather than
        // ObjectDisposedException.
        published.MarkConsumed();
        published.Dispose();

        Assert.False(published.IsOutstanding);
        Assert.Throws<InvalidOperationException>(() => published.Packet);
        Assert.Equal(5, await AddOnAnotherThread(packet, 2, 3));
    }

    [Fact]
    public async Task Dispose_ReleasesTheMarshalDataOfAnOutstandingPacket()
    {
        MarshaledInterface published = PublishAdder();
        byte[] packet = published.Packet;

        // Disposing while outstanding releases the marshal data, so the saved bytes can no longer
        // be consumed.
        published.Dispose();

        Assert.False(published.IsOutstanding);
        Assert.Throws<ObjectDisposedException>(() => published.Packet);
        await Assert.ThrowsAsync<InvalidOperationException>(() => AddOnAnotherThread(packet, 2, 3));
    }

    [Fact]
    public async Task Dispose_AfterThePacketWasConsumedElsewhere_DoesNotThrow()
    {
        MarshaledInterface published = PublishAdder();
        // The packet is consumed without MarkConsumed, so Dispose meets data that has already been
        // used.
        await AddOnAnotherThread(published.Packet, 2, 3);

        published.Dispose();

        Assert.False(published.IsOutstanding);
    }
}
