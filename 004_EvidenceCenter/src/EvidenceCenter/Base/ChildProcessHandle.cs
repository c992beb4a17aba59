/*
 * Manages a Windows child process whose readiness is signaled through a named manual-reset event.
 * Construction or RestartSafe starts a background monitor that probes CheckConnection once per
 * second. On success it sets the event. If probes run out, or the process is missing or exits
 * unexpectedly, it calls OnStartFailed, then sets and closes the event. WaitForInitialization
 * opens the event by name and polls it. StopInstance resets the event before stopping the process,
 * and Dispose detaches the event first so the stop leaves it alone, then disposes it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;

namespace EvidenceCenter.Base;

public abstract class ChildProcessHandle : IDisposable
{
    /// <summary>
    /// 15 × 60 × 1000 = 900,000 ms, which is fifteen minutes.
    /// </summary>
    private const int DefaultInitializationTimeoutMs = 15 * 60 * 1000;
    /// <summary>
    /// Set on open failure, exception or timeout in WaitAsync and never cleared here, so later
    /// waits return false at once, even after RestartSafe.
    /// </summary>
    private bool _isFailed;
    private Process _process;
    private EventWaitHandle _serverReadyEvent;

    protected abstract string Name { get; }

    [Obsolete("Used for serialization")]
    protected ChildProcessHandle() { }

    protected ChildProcessHandle(Process process, ProcessJob windowsJob, IBasicLogger logger)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) throw new NotSupportedException();
        WindowsJob = windowsJob;

        _process = process;

        Logger = logger;

        // A fresh GUID gives each instance its own event name.
        var serverReadyEventName = Guid.NewGuid().ToString();
        _serverReadyEvent = new EventWaitHandle(initialState: false, EventResetMode.ManualReset, serverReadyEventName, out bool wasWaitHandleCreated);
        // If the name already existed, the handle is dropped, ServerReadyEventName stays unset and
        // no monitor starts.
        if (!wasWaitHandleCreated)
        {
            Logger.LogError($"Unable to create global wait handle for {Name}");
            _serverReadyEvent.Close();
            _serverReadyEvent = null;
            return;
        }
        else
        {
            ServerReadyEventName = serverReadyEventName;
        }
        // The monitor runs concurrently with the caller and reads _process and _serverReadyEvent
        // without locking.
        _ = Task.Run(NotifyAllWhenServerReadyAsync);
    }

    protected ProcessJob WindowsJob { get; }
    protected IBasicLogger Logger { get; set; }
    protected virtual string ServerReadyEventName { get; set; }

    protected abstract int InvalidResponsesMaxCount { get; }

    protected abstract bool ShouldBeAlive { get; }

    /// <summary>
    /// Waits until the child process is ready to serve requests
    /// </summary>
    public bool WaitForInitialization(int timeoutMs = DefaultInitializationTimeoutMs) => WaitAsync(timeoutMs).Result;

    protected abstract bool CheckConnection();

    private async Task<bool> WaitAsync(int timeoutMs = DefaultInitializationTimeoutMs)
    {
        if (_isFailed) return false;

        // A separate handle is opened by name and disposed after the wait, so _serverReadyEvent
        // stays owned by this class.
        if (!EventWaitHandle.TryOpenExisting(ServerReadyEventName, out EventWaitHandle waitHandle))
        {
            Logger.LogError($"Unable to open global wait handle for {Name}");
            _isFailed = true;
            return false;
        }

        using (waitHandle)
        {
            using var tb = new TimeBench(Logger, $"ECDM initialization wait time - {Name}", "");
            try
            {
                // A zero-timeout WaitOne followed by a 500 ms delay polls without blocking a
                // thread, so the default 900,000 ms allows about 1,800 checks.
                while (tb.ElapsedMilliseconds < timeoutMs)
                {
                    if (waitHandle.WaitOne(millisecondsTimeout: 0)) return true;
                    await Task.Delay(millisecondsDelay: 500);
                }
            }
            catch (Exception ex)
            {
                _isFailed = true;
                Logger.LogError($"Unexpected {Name} initialization exception", ex);
                return false;
            }
        }

        _isFailed = true;
        Logger.LogError($"Timeout waiting for {Name} initialization");
        return false;
    }

    public void RestartSafe()
    {
        ExceptionHelper.SafeLoggedHandler(Logger, () =>
        {
            // After the monitor gives up the field is null, so the event is re-created under the
            // same name. Otherwise it is reset so waiters see the new start as not ready.
            if (_serverReadyEvent == null)
            {
                _serverReadyEvent = new EventWaitHandle(initialState: false, EventResetMode.ManualReset, ServerReadyEventName);
            }
            else _serverReadyEvent.Reset();

            _process = CreateProcess(WindowsJob);
            // With no process the monitor is not started, so the event stays unsignaled.
            if (_process == null)
            {
                Logger.Trace("Wait event null after restart:{0} - creating new", Name);
                return;
            }

            _ = Task.Run(NotifyAllWhenServerReadyAsync);
        }, () =>
        {
            // Clearing the process makes the monitor's first probe take the failure path, which
            // sets and closes the event.
            _process = null;
            _ = Task.Run(NotifyAllWhenServerReadyAsync);
        });
    }

    public void StopInstance()
    {
        var serverReadyEvent = _serverReadyEvent;
        serverReadyEvent?.Reset();

        // The using captures the process on entry, so it is still disposed after the field is
        // cleared below.
        using (_process)
        {
            ExceptionHelper.SafeLoggedHandler(Logger, () =>
            {
                StopProcess(_process);
            });
            _process = null;
        }
    }

    protected abstract Process CreateProcess(ProcessJob job);

    protected abstract void StopProcess(Process process);

    public void Dispose()
    {
        var serverReadyEvent = _serverReadyEvent;
        try
        {
            // Cleared before StopInstance so that its Reset, and any later Set or Close by the
            // monitor, skip this event, which the finally disposes.
            _serverReadyEvent = null;
            StopInstance();
        }
        finally
        {
            serverReadyEvent?.Dispose();
        }
    }

    protected virtual void OnStartFailed()
    {
        Logger.LogError(Name + " process was stopped (initialization failed)");
    }

    protected bool IsProcessAlive()
    {
        // A local copy is used because StopInstance or RestartSafe may replace the field
        // concurrently. Refresh updates HasExited.
        var process = _process;
        if (process == null) return false;

        process.Refresh();
        return !process.HasExited;
    }

    private async Task NotifyAllWhenServerReadyAsync()
    {
        var invalidResponsesCount = 0;
        // Allows at most InvalidResponsesMaxCount probes, one second apart, so a limit of 10 gives
        // about 10 seconds. A limit of zero or less goes straight to failure.
        while (invalidResponsesCount < InvalidResponsesMaxCount)
        {
            await Task.Delay(millisecondsDelay: 1000);

            var process = _process;
            if (process == null)
            {
                Logger.LogError($"{Name} process is not running");
                break;
            }

            process.Refresh();
            // An exited process is tolerated when ShouldBeAlive is false, and the connection is
            // still probed.
            if (process.HasExited && ShouldBeAlive)
            {
                Logger.LogError($"{Name} process has exited unexpectedly");
                break;
            }

            if (CheckConnection())
            {
                _serverReadyEvent?.Set();
                return;
            }

            invalidResponsesCount++;
        }

        OnStartFailed();

        // Setting before closing releases anyone polling, and the field is nulled so RestartSafe
        // re-creates the event.
        _serverReadyEvent?.Set();
        _serverReadyEvent?.Close();
        _serverReadyEvent = null;
    }

    protected static void AddProcessToJob(Process process, ProcessJob job, IBasicLogger logger, string name)
    {
        // can fail due to Job optimizations with nested Jobs in .net6, downgrade exception to Warning for now
        // according to https://learn.microsoft.com/en-us/windows/win32/procthread/nested-jobs
        // Before Windows 8, a process could only be associated with one job at a time.
        // In Windows  8, this limitation was removed, allowing a process to be associated
        // with multiple jobs when the job hierarchy is nested.
        if (process == null || process.HasExited)
        {
            // A null or exited process is only traced, not reported as an error.
            logger.Trace("Unable to place {0} to job since it has exited alredy", name);
        }
        else if (!job.AssignProcess(process))
        {
            // A refused assignment is logged as a plain message rather than an error.
            logger.LogMessage("Unable to place " + name + " to job since it has exited alredy");
        }
    }
}
