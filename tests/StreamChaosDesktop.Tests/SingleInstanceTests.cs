/*
 * Checks that the named mutex refuses a second acquire while held and can be taken again once
 * released.
 */
using System.Threading;
using StreamChaosDesktop.Services.StreamDeckBridge;
using Xunit;

namespace StreamChaosDesktop.Tests;

public class SingleInstanceTests
{
    [Fact]
    public void SecondStartIsRefusedUntilTheFirstExits()
    {
        Assert.True(StreamDeckSingleInstance.TryAcquire(out Mutex? first));
        Assert.NotNull(first);

        Assert.False(StreamDeckSingleInstance.TryAcquire(out Mutex? second));
        Assert.Null(second);

        // As App.OnExit does.
        first!.ReleaseMutex();
        first.Dispose();

        // The first handle was released and disposed, so a new acquire succeeds.
        Assert.True(StreamDeckSingleInstance.TryAcquire(out Mutex? again));
        again!.ReleaseMutex();
        again.Dispose();
    }
}
