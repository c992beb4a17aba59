/*
 * Runs the action once, on a background work item queued by the constructor, after sleeping
 * interval milliseconds.
 */
using System;
using System.Threading;

public class TimedAction
{
    private readonly int interval;
    private readonly Action action;
    private bool stopped;

    public TimedAction(Action action, int interval)
    {
        this.interval = interval;
        this.action = action;
        this.Start();
    }

    public void MarkStopped()
    {
        this.stopped = true;
    }

    private void Start()
    {
        AppServices.Catalog.QueueUserTaskItemInThreadPool(this.Run, ProfileHolder.DecodeString("", 6));
    }

    private void Run()
    {
        Thread.Sleep(this.interval);
        // MarkStopped called before the sleep ends skips the action; once the action has started,
        // it has no effect.
        if (this.stopped)
        {
            return;
        }
        Action action = this.action;
        if (action != null)
        {
            action();
        }
    }
}
