/*
 * Holds a point-in-time copy of an analysis task's state, along with settable status text and
 * counters. The task-based constructor reads the task's last progress and status once, so later
 * changes to the task do not show up here. The parameterless constructor leaves every field at its
 * default.
 */
using System;

using EvidenceCenter.Base;


public sealed class TaskSnapshot
    {
    public string StatusText
        {
        get
            {
            return this.statusText;
            }
        set
            {
            this.statusText = value;
            }
        }

    public int Percentage
        {
        get
            {
            return this.percentage;
            }
        set
            {
            this.percentage = value;
            }
        }

    public int TotalSteps
        {
        get
            {
            return this.totalSteps;
            }
        set
            {
            this.totalSteps = value;
            }
        }

    public int Elapsed
        {
        get
            {
            return this.elapsed;
            }
        set
            {
            this.elapsed = value;
            }
        }

    public int Retries
        {
        get
            {
            return this.retries;
            }
        set
            {
            this.retries = value;
            }
        }

    public TaskStatus Status;

    public int Progress;

    public string Detail;

    public int Step;

    public IAnalysisTask Task;

    private string statusText;

    private int percentage;

    private int totalSteps;

    private int elapsed;

    private int retries;

    public TaskSnapshot()
        {
        }

    /// <summary>
    /// A null task throws on the first member access.
    /// </summary>
    public TaskSnapshot(IAnalysisTask task, string detail)
        {
        this.Task = task;
        // Progress is copied first and then overridden, so a finished task reports 100 even if its
        // LastProgress was, say, 95.
        this.Progress = task.LastProgress;
        this.Detail = detail;
        this.Status = task.TaskStatus;
        if (task.IsFinished())
            {
            this.Progress = 100;
            }
        }
    }
