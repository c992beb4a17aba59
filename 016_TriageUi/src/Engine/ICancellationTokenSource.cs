using System;
using System.Threading.Tasks;
using Fennetor.Core.Logging;

/// <summary>
/// Runs a cancellable piece of work and lets the page stop it.
/// </summary>
public interface ICancellationTokenSource
{
    Task Run(Func<ICancellableTask, Task> work, IBasicLogger logger);

    /// <summary>
    /// Returns true when work was running and has been asked to stop.
    /// </summary>
    bool Cancel();
}
