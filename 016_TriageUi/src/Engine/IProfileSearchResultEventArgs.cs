using System.Collections.Generic;

/// <summary>
/// A batch of profiles that the running search has just found.
/// </summary>
public interface IProfileSearchResultEventArgs
{
    IReadOnlyCollection<IProfileSearchResult> GetProfileSearchResults();
}
