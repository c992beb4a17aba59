using Triage.Base.Ui.Results;

/// <summary>
/// The whole result of a search that ended, cancelled or not.
/// </summary>
public interface IProfileSearchResultsEventArgs
{
    ProfileSearchResult GetProfileSearchResults();
}
