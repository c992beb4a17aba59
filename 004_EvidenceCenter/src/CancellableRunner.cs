/*
 * Runs one cancellable handler at a time and lets callers cancel it. Each ForEachRecordAsync call
 * installs a fresh CancellationTokenSource in the shared currentSource field, which cancels any
 * run still in progress. HasMore swaps in null to cancel the current run without starting another.
 * When a run ends, it clears the field only if its own source is still installed, so it never
 * wipes out a newer run's source.
 */
using Fennetor.Core.Logging;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

public class CancellableRunner : IRecordIterator
{
    CancellationTokenSource currentSource;
    readonly bool enabled;
    public CancellableRunner(bool enabled = true)
    {
        this.enabled = enabled;
    }
    public async void ForEachRecord(Action<ICancellableTask> handler, IBasicLogger logger)
    {
        // The synchronous handler is wrapped so it shares the async path, but because this method
        // is async void the caller cannot await it or see when the run ends.
        await ForEachRecordAsync((task) =>
        {
            handler.Invoke(task);
            return Task.CompletedTask;
        }, logger);
    }
    public async Task ForEachRecordAsync(Func<ICancellableTask, Task> handler, IBasicLogger logger)
    {
        var source = new CancellationTokenSource();
        // Installing the new source first cancels whatever run was active before this one starts.
        ReplaceSource(source);
        var ownedSource = source;
        try
        {
            await logger.SafeLoggedHandlerAsync(async () =>
            {
                try
                {
                    await handler.Invoke(new CancelController(source)).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
                catch (CancelRequestedException) { }
            }).ConfigureAwait(false);
        }
        finally
        {
            // The field is cleared only if it still holds this run's source; if a later run or
            // HasMore has already replaced it, the field is left alone.
            Interlocked.CompareExchange(ref currentSource, null, source);
            if (ownedSource != null)
                ownedSource.Dispose();
        }
    }
    public bool HasMore()
    {
        // Returns true only if a run was active and this call cancelled it; the field is left
        // empty.
        return ReplaceSource(null);
    }
    bool ReplaceSource(CancellationTokenSource newSource)
    {
        CancellationTokenSource previous;
        // The atomic swap means two concurrent callers can never both get the same previous
        // source.
        previous = Interlocked.Exchange(ref currentSource, newSource);
        if (previous == null)
            return false;
        try
        {
            previous.Cancel();
            return true;
        }
        catch (ObjectDisposedException)
        {
            return false;
        }
    }
}
