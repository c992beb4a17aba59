/*
 * Event payload pairing a job's TaskInfo outcome with the BackgroundJob that raised it; setters
 * are private, so both values are fixed at construction.
 */
using System;

public class JobEventArgs : EventArgs
{
    private TaskInfo status;
    private BackgroundJob owner;

    public TaskInfo GetStatus()
    {
        return status;
    }

    private void SetStatus(TaskInfo newStatus)
    {
        status = newStatus;
    }

    public BackgroundJob GetOwner()
    {
        return owner;
    }

    private void SetOwner(BackgroundJob newOwner)
    {
        owner = newOwner;
    }

    public JobEventArgs(TaskInfo status, BackgroundJob owner)
    {
        SetStatus(status);
        SetOwner(owner);
    }
}
