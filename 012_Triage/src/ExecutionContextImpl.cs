using System;
using Triage.Base.Ui.Results;

/// <summary>
/// The triage app's profile searcher: a folder search over the profile sources of the given
/// item source, whose progress, found entries and end are passed on to the page's handlers.
/// </summary>
internal sealed class ExecutionContextImpl : ITriageProfileSearcher
{
	private readonly FolderSearchTask searcher;

	public ExecutionContextImpl(TaskLogger logger, ItemSourceBase configuration)
	{
		searcher = new FolderSearchTask(logger, configuration);
	}

	public void AddSearchProgressChangedHandler(ProgressCallback handler)
	{
		searcher.AddProgressHandler(handler);
	}

	public void AddNewProfileFoundHandler(EventHandler<IProfileSearchResultEventArgs> handler)
	{
		searcher.AddProfilesFoundHandler((sender, e) => handler(sender, new FoundProfilesEventArgs(e.Profiles)));
	}

	/// <summary>
	/// The engine marks its result queue complete only when the search was cancelled, so that
	/// flag is the result's cancelled state.
	/// </summary>
	public void AddSearchCompletedHandler(EventHandler<IProfileSearchResultsEventArgs> handler)
	{
		searcher.AddSearchFinishedHandler((sender, e) =>
		{
			ResultQueue queue = (ResultQueue)e.Results;
			handler(sender, new SearchCompletedEventArgs(new ProfileSearchResult(queue.Results, queue.StartTime, queue.EndTime, queue.IsComplete)));
		});
	}

	public void StartProfileSearch(ProfileSearcherConfiguration configuration, ICancellableTask cancelable)
	{
		searcher.Search(configuration, cancelable);
	}

	public bool IsWorking()
	{
		return searcher.IsRunning();
	}
}
