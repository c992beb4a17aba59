/*
 * Wraps a CancellationTokenSource so callers can request cancellation and later check for it.
 * ProcessCancel throws CancelRequestedException once cancellation is requested and otherwise
 * returns without effect.
 */
using System.Threading;

public class CancelController : ICancellableTask, ICancellable, ICancelableTask
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly CancellationToken _cancellationToken;

    public CancellationToken Token => _cancellationToken;

    public CancelController(CancellationTokenSource cancellationTokenSource)
    {
        _cancellationTokenSource = cancellationTokenSource;
        // The token is read once here and reused by Token and ProcessCancel.
        _cancellationToken = cancellationTokenSource.Token;
    }

    public ManualResetEvent RequestCancel()
    {
        _cancellationTokenSource.Cancel();
        return null;
    }

    public void ProcessCancel()
    {
        while (Token.IsCancellationRequested)
        {
            throw new CancelRequestedException();
        }
    }
}
