using System;

/// <summary>
/// The results of a search that ended.
/// </summary>
public sealed class SearchFinishedEventArgs : EventArgs
{
    public SearchFinishedEventArgs(ResultQueueBase results)
    {
        Results = results;
    }

    public ResultQueueBase Results { get; }
}
