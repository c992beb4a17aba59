using System;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;

/// <summary>
/// Hands each run of work a fresh cancellation token; Cancel stops the run in progress. A failure
/// of the work, a cancellation included, is logged and not thrown on.
/// </summary>
public class CallbackCancellationTokenSource : ICancellationTokenSource
{
    private CancellationTokenSource _current;

    public void Try(Action<ICancellableTask> work, IBasicLogger logger)
    {
        CancellationTokenSource source = Begin();
        try
        {
            work(new CancelController(source));
        }
        catch (Exception ex)
        {
            logger.LogError("Operation failed", ex);
        }
        finally
        {
            End(source);
        }
    }

    public async Task Run(Func<ICancellableTask, Task> work, IBasicLogger logger)
    {
        CancellationTokenSource source = Begin();
        try
        {
            await work(new CancelController(source)).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            logger.LogError("Operation failed", ex);
        }
        finally
        {
            End(source);
        }
    }

    public bool Cancel()
    {
        CancellationTokenSource source = Interlocked.Exchange(ref _current, null);
        if (source == null)
        {
            return false;
        }
        source.Cancel();
        return true;
    }

    private CancellationTokenSource Begin()
    {
        var source = new CancellationTokenSource();
        Interlocked.Exchange(ref _current, source);
        return source;
    }

    private void End(CancellationTokenSource source)
    {
        Interlocked.CompareExchange(ref _current, null, source);
        source.Dispose();
    }
}
