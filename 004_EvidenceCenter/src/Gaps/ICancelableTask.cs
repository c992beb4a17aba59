using System.Threading;

/// <summary>A task that can be asked to stop; the returned handle, when there is one, is set once it has stopped.</summary>
public interface ICancelableTask : ICancellable
{
    ManualResetEvent RequestCancel();
}
