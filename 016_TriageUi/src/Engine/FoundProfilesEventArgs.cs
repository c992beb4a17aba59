using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A batch of entries the search engine reported, handed to the page as search results.
/// </summary>
public class FoundProfilesEventArgs : EventArgs, IProfileSearchResultEventArgs
{
    private readonly IReadOnlyCollection<IProfileSearchResult> _results;

    public FoundProfilesEventArgs(IEnumerable<ProfileEntry> entries)
    {
        _results = entries.Select(FoundProfile.Create).ToList();
    }

    public IReadOnlyCollection<IProfileSearchResult> GetProfileSearchResults() => _results;
}
