/*
 * Runs a unit of work whose outcome is published once. StartJob stores a TaskInfo, signals a
 * manual-reset event and then raises Completed. Callers either block on that event through
 * WaitForStatus, or call RunAndWait, which subscribes a private waiter before handing the job to
 * the task manager via RegisterJob. ProcessSteps raises Progress and aborts the worker thread, but
 * only while the job is unfinished.
 */
using System;
using System.Threading;
using EvidenceCenter.Base;

public class BackgroundJob
{
    private event EventHandler<JobEventArgs> Completed;

    private event EventHandler<JobEventArgs> Progress;

    private TaskInfo result;
    private object state;
    private string label;
    private ExportSettings scope;
    private Action<object> callback;
    private Thread worker;

    public void AddCompletedHandler(EventHandler<JobEventArgs> handler)
    {
        Completed += handler;
    }

    public void RemoveCompletedHandler(EventHandler<JobEventArgs> handler)
    {
        Completed -= handler;
    }

    public void AddProgressHandler(EventHandler<JobEventArgs> handler)
    {
        Progress += handler;
    }

    public void RemoveProgressHandler(EventHandler<JobEventArgs> handler)
    {
        Progress -= handler;
    }

    public object GetState()
    {
        return state;
    }

    private void SetState(object newState)
    {
        state = newState;
    }

    public string GetLabel()
    {
        return label;
    }

    private void SetLabel(string newLabel)
    {
        label = newLabel;
    }

    protected BackgroundJob(string label)
        : this(null, label, null)
    {
    }

    /// <summary>
    /// Manual-reset, so once StartJob sets it, every later wait returns at once; ProcessSteps
    /// relies on this to tell a finished job apart.
    /// </summary>
    private readonly ManualResetEvent done = new ManualResetEvent(false);

    public BackgroundJob(ExportSettings scope, string label, object state)
    {
        SetLabel(label);
        SetScope(scope);
        SetState(state);
    }

    public WaitHandle GetDoneHandle()
    {
        return done;
    }

    public TaskInfo WaitForStatus()
    {
        // Blocks until StartJob has run; result is assigned before the event is set, so the value
        // returned is the one just stored.
        GetDoneHandle().WaitOne();
        return result;
    }

    public void RegisterJob()
    {
        BaseCircularDependey<TaskManager>.Instance.Launch(this, true);
    }

    public JobEventArgs RunAndWait()
    {
        var waiter = new ResultWaiter();
        waiter.Signal = new ManualResetEvent(false);
        waiter.Result = null;
        // The handler is attached before RegisterJob, so a completion raised during or right after
        // launch still reaches the waiter.
        AddCompletedHandler(waiter.OnCompleted);
        RegisterJob();
        waiter.Signal.WaitOne();
        // Returns the event args of that Completed call, whose GetStatus holds the TaskInfo.
        return waiter.Result;
    }

    public void NotifyProgress()
    {
        if (Progress != null)
        {
            // Progress notifications carry a null status, since no result exists yet.
            Progress.Invoke(this, new JobEventArgs(null, this));
        }
    }

    internal virtual ExportSettings GetScope()
    {
        return scope;
    }

    internal virtual void SetScope(ExportSettings newScope)
    {
        scope = newScope;
    }

    internal Action<object> GetCallback()
    {
        return callback;
    }

    internal void SetCallback(Action<object> newCallback)
    {
        callback = newCallback;
    }

    public Thread GetWorker()
    {
        return worker;
    }

    public void SetWorker(Thread newWorker)
    {
        worker = newWorker;
    }

    internal void StartJob(object data, TaskStatus status)
    {
        result = new TaskInfo(status, data, this);
        // Signalling before raising Completed releases WaitForStatus callers even when no handler
        // is attached.
        done.Set();
        if (Completed == null)
        {
            return;
        }

        SafeInvoker.RunFiltered(RaiseCompleted, null, null);
    }

    public void ProcessSteps(int steps)
    {
        // WaitOne(0) polls without blocking; a finished job neither reports progress nor touches
        // its worker.
        if (done.WaitOne(0))
        {
            return;
        }

        NotifyProgress();
        if (GetWorker() != null)
        {
            SafeInvoker.RunFiltered(AbortWorker, null, null);
        }
    }

    private void RaiseCompleted()
    {
        Completed.Invoke(this, new JobEventArgs(result, this));
    }

    private void AbortWorker()
    {
        GetWorker().Abort();
        // Join makes the call wait until the aborted thread has actually ended before returning.
        GetWorker().Join();
    }

    /// <summary>
    /// Carries the Completed args from the thread that raises the event to the thread blocked in
    /// RunAndWait.
    /// </summary>
    private sealed class ResultWaiter
    {
        public JobEventArgs Result;
        public ManualResetEvent Signal;

        internal void OnCompleted(object sender, JobEventArgs args)
        {
            Result = args;
            Signal.Set();
        }
    }
}
