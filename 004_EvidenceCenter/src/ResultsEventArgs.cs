/*
 * Event data that hands subscribers a read-only collection of profile entries. The reference is
 * stored as given, not copied.
 */
using System.Collections.Generic;

public class ResultsEventArgs : System.EventArgs
{
    private readonly IReadOnlyCollection<ProfileEntry> _results;

    public IReadOnlyCollection<ProfileEntry> Results
    {
        get { return _results; }
    }

    public ResultsEventArgs(IReadOnlyCollection<ProfileEntry> results)
    {
        _results = results;
    }
}
