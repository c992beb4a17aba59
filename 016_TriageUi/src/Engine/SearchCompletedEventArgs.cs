using System;
using Triage.Base.Ui.Results;

/// <summary>
/// The result of a search that ended.
/// </summary>
public class SearchCompletedEventArgs : EventArgs, IProfileSearchResultsEventArgs
{
    private readonly ProfileSearchResult _result;

    public SearchCompletedEventArgs(ProfileSearchResult result)
    {
        _result = result;
    }

    public ProfileSearchResult GetProfileSearchResults() => _result;
}
