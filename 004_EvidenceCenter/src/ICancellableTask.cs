/*
 * Cancellable task exposing its CancellationToken so callers can observe cancellation.
 */
using System.Threading;

public interface ICancellableTask : ICancellable
{
	CancellationToken Token { get; }
}
