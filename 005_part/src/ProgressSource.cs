using System;
using EvidenceCenter.Base;

/// <summary>
/// A task as the progress reporters see it: its state, when it started and its last percent.
/// </summary>
public class ProgressSource
{
    public TaskStatus TaskStatus { get; set; }

    public DateTime StartedAt { get; set; }

    public int LastProgress { get; set; }
}

/// <summary>
/// A task scheduled to run at a start time, or after a delay.
/// </summary>
public class TimeWindow : ProgressSource
{
    private readonly DateTime start;

    private readonly TimeSpan delay;

    public TimeWindow(DateTime start, TimeSpan delay)
    {
        this.start = start;
        this.delay = delay;
    }

    /// <summary>The start time.</summary>
    public DateTime GetStart() => start;

    /// <summary>The delay after the start time.</summary>
    public TimeSpan GetDelay() => delay;
}
