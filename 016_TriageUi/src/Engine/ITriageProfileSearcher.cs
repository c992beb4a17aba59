using System;

/// <summary>
/// Runs one triage profile search at a time and reports its progress, each batch of found
/// profiles and the end of the search.
/// </summary>
public interface ITriageProfileSearcher
{
    void AddSearchProgressChangedHandler(ProgressCallback handler);

    void AddNewProfileFoundHandler(EventHandler<IProfileSearchResultEventArgs> handler);

    void AddSearchCompletedHandler(EventHandler<IProfileSearchResultsEventArgs> handler);

    void StartProfileSearch(ProfileSearcherConfiguration configuration, ICancellableTask cancelable);

    bool IsWorking();
}
