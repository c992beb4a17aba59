/*
 * Runs a callback with a fixed state object on a dedicated background thread, repeating it every
 * interval milliseconds. The thread uses the culture of the thread that created it. RequestRun
 * sets the event to interrupt the current wait and change the interval. Dispose sets the stop flag
 * and the event together so the loop exits promptly, after which the thread disposes the event and
 * clears the field.
 */
using System;
using System.Threading;

public class WorkerThread : IDisposable
{
    protected readonly Action<object> callback;
    protected readonly object state;
    readonly bool invokeImmediately;
    int started;
    int interval;
    protected bool stopped;
    protected Thread thread;
    /// <summary>
    /// This event only cuts a wait short; it never triggers the callback by itself.
    /// </summary>
    ManualResetEvent wakeEvent = new ManualResetEvent(false);
    public WorkerThread(string name, Action<object> callback, object state, int interval, bool autoStart = true, bool invokeImmediately = true)
    {
        this.callback = callback;
        this.state = state;
        this.interval = interval;
        this.invokeImmediately = invokeImmediately;
        CreateThread(name, () => { Run(); }, autoStart);
    }
    void CreateThread(string name, Action body, bool autoStart)
    {
        thread = new Thread(() => { ThreadAffinity.RunPinned(body); })
        {
            Name = name,
            IsBackground = true,
            CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
            CurrentCulture = Thread.CurrentThread.CurrentCulture
        };
        if (!autoStart)
            return;
        Start();
    }
    public void Start()
    {
        // The atomic flag means repeated Start calls, including the one from autoStart, start the
        // thread only once.
        if (Interlocked.Exchange(ref started, 1) != 0)
            return;
        thread.Start();
    }
    protected virtual void InvokeCallback() { if (!stopped) callback.Invoke(state); }
    void Run()
    {
        using (var ownedEvent = wakeEvent)
        {
            if (invokeImmediately)
                this.InvokeCallback();
            while (!stopped)
            {
                // A wake-up resets the event and waits again using the current interval. For
                // example, RequestRun(0) makes the next WaitOne(0) time out at once, so the
                // callback runs immediately.
                if (wakeEvent.WaitOne(interval))
                    wakeEvent.Reset();
                else
                    this.InvokeCallback();
            }
        }
        // Clearing the field after disposal turns later RequestRun calls into no-ops.
        wakeEvent = null;
    }
    public void RequestRun(int newInterval)
    {
        if (wakeEvent == null)
            return;
        if (stopped)
            return;
        this.interval = newInterval;
        wakeEvent.Set();
    }
    public virtual void Dispose()
    {
        stopped = true;
        // A zero interval, together with the Set below, means the loop does not wait out a long
        // timeout before it sees the stop flag.
        interval = 0;
        wakeEvent?.Set();
    }
}
