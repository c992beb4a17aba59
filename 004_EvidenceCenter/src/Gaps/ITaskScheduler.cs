using System;
using System.Threading;

/// <summary>Runs background work items by name (AppServices.Catalog).</summary>
public interface ITaskScheduler
{
    /// <summary>Queues a work item that receives a state object; the name tells the item apart in logs.</summary>
    void QueueUserTaskItem(WaitCallback callback, string name);

    /// <summary>Queues a work item on the thread pool.</summary>
    void QueueUserTaskItemInThreadPool(Action action, string name);
}
