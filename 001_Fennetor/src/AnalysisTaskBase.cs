/*
 * Base class for analysis tasks. It keeps a multicast progress callback that is updated without
 * locks, holds a cancellable task handle, and keeps a status that cannot be changed once it
 * reaches TransientFailure. Its logging helpers write to the assigned logger, or to a fallback
 * when none is set. The error helpers also report each failure to a shared StatusAccumulator.
 */
using System;
using System.Threading;
using EvidenceCenter.Base;
using Fennetor.Core;
using Fennetor.Core.Logging;

internal abstract class AnalysisTaskBase : IProfileHistory, ITaskHolder, ILoggingHost, IProgressSink
{
    public void SubscribeProgress(ProgressCallback handler)
    {
        // The loop is a compare-and-swap retry: it combines the handler with the value it read,
        // then retries if another thread replaced the field in between, so concurrent subscribers
        // cannot overwrite each other's handlers.
        ProgressCallback current = this.progress;
        ProgressCallback previous;
        do
        {
            previous = current;
            ProgressCallback combined = (ProgressCallback)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.progress, combined, previous);
        }
        while (current != previous);
    }

    public void UnsubscribeProgress(ProgressCallback handler)
    {
        ProgressCallback current = this.progress;
        ProgressCallback previous;
        do
        {
            previous = current;
            // Delegate.Remove returns the list unchanged if the handler is absent, so
            // unsubscribing an unknown handler is a no-op.
            ProgressCallback reduced = (ProgressCallback)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.progress, reduced, previous);
        }
        while (current != previous);
    }

    public void FireProgress(string operationName, int percents)
    {
        // The percentage is clamped to 0..100 before delivery, for example 150 becomes 100 and -5
        // becomes 0, and nothing is sent when no one has subscribed.
        this.progress?.Invoke(operationName, Math.Max(0, Math.Min(100, percents)));
    }

    private ProgressCallback progress;

    public ICancellable Task
    {
        get
        {
            return this.currentTask;
        }
        set
        {
            this.currentTask = value;
        }
    }

    private ICancellable currentTask;

    public TaskStatus Status
    {
        get
        {
            return this.status;
        }
        protected set
        {
            // Once TransientFailure is reached, every later assignment is ignored.
            if (this.status == TaskStatus.TransientFailure)
            {
                return;
            }
            // While waiting for activation, the only assignment accepted is TransientFailure; any
            // other value leaves the status unchanged.
            if (this.status == TaskStatus.WaitingForActivation && value != TaskStatus.TransientFailure)
            {
                return;
            }
            this.status = value;
        }
    }

    private TaskStatus status;

    protected ITaskLogger Logger
    {
        get
        {
            // When no logger was assigned, every read falls back to AppServices.PrimaryStore.
            return this.logger ?? AppServices.PrimaryStore;
        }
        set
        {
            this.logger = value;
        }
    }

    private ITaskLogger logger;

    protected void LogFailure(string message, params object[] args)
    {
        this.Logger.LogError(message, args);
        this.StatusAccumulator.FailureOccurred();
    }

    /// <summary>
    /// A message with traceOnly false is raised to a full error log; in both branches the failure
    /// is counted.
    /// </summary>
    protected void LogTraceIf(string message, bool traceOnly, params object[] args)
    {
        if (!traceOnly)
        {
            this.LogFailure(message, args);
            return;
        }
        this.Logger.Trace(message, args);
        this.StatusAccumulator.FailureOccurred();
    }

    protected void LogExceptionError(string message, Exception exception, params object[] args)
    {
        this.Logger.LogError(message, exception, args);
        this.StatusAccumulator.FailureOccurred();
    }

    /// <summary>
    /// The profile argument is ignored; only the message is logged.
    /// </summary>
    [Obsolete("Use LogMessage(string message) instead")]
    protected void LogProfileMessage(IProfile profile, string message)
    {
        this.Logger.LogMessage(message, new object[0]);
    }

    [Obsolete("Use LogMessage(string message, params object[] arguments) instead")]
    protected void LogProfileMessageWith(IProfile profile, string message, params object[] args)
    {
        this.Logger.LogMessage(message, args);
    }

    protected void LogInfo(string message, params object[] args)
    {
        this.Logger.LogMessage(message, args);
    }

    protected void LogTrace(string message, params object[] args)
    {
        this.Logger.Trace(message, args);
    }

    protected void CancelProcess()
    {
        // Does nothing when no task has been assigned.
        this.Task?.ProcessCancel();
    }

    /// <summary>
    /// Collects the failures reported by the LogFailure, LogTraceIf and LogExceptionError helpers.
    /// </summary>
    protected readonly TaskStatusAccumulator StatusAccumulator = new TaskStatusAccumulator();
}
