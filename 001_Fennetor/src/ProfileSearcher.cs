/*
 * Runs at most one profile search per instance at a time and passes its results to subscribers.
 * Search claims the running flag, builds a ResultQueue around the sink and calls the subclass's
 * SearchProfiles. In its finally block it stamps the end time, logs the elapsed time, clears the
 * flag and raises the finished handler. Meanwhile subclasses call ReportProfiles and
 * ReportProgress, which feed the queue and the other handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Time;

public abstract class ProfileSearcher : SearchComponent, ILoggingHost
{
	protected abstract void SearchProfiles(ProfileSearcherConfiguration sink, ICancellableTask context);

	public void AddProgressHandler(ProgressCallback handler)
	{
		// The new list is published only if the field still holds this snapshot; otherwise the
		// loop retries with the value another thread stored, so concurrent adds and removes are
		// not lost.
		ProgressCallback current = this.progressHandler;
		ProgressCallback original;
		do
		{
			original = current;
			ProgressCallback combined = (ProgressCallback)Delegate.Combine(original, handler);
			current = Interlocked.CompareExchange(ref this.progressHandler, combined, original);
		}
		while (current != original);
	}

	public void RemoveProgressHandler(ProgressCallback handler)
	{
		ProgressCallback current = this.progressHandler;
		ProgressCallback original;
		do
		{
			original = current;
			ProgressCallback removed = (ProgressCallback)Delegate.Remove(original, handler);
			current = Interlocked.CompareExchange(ref this.progressHandler, removed, original);
		}
		while (current != original);
	}

	public void AddProfilesFoundHandler(ProfilesFoundHandler handler)
	{
		ProfilesFoundHandler current = this.profilesFoundHandler;
		ProfilesFoundHandler original;
		do
		{
			original = current;
			ProfilesFoundHandler combined = (ProfilesFoundHandler)Delegate.Combine(original, handler);
			current = Interlocked.CompareExchange(ref this.profilesFoundHandler, combined, original);
		}
		while (current != original);
	}

	public void RemoveProfilesFoundHandler(ProfilesFoundHandler handler)
	{
		ProfilesFoundHandler current = this.profilesFoundHandler;
		ProfilesFoundHandler original;
		do
		{
			original = current;
			ProfilesFoundHandler removed = (ProfilesFoundHandler)Delegate.Remove(original, handler);
			current = Interlocked.CompareExchange(ref this.profilesFoundHandler, removed, original);
		}
		while (current != original);
	}

	public void AddSearchFinishedHandler(SearchFinishedHandler handler)
	{
		SearchFinishedHandler current = this.searchFinishedHandler;
		SearchFinishedHandler original;
		do
		{
			original = current;
			SearchFinishedHandler combined = (SearchFinishedHandler)Delegate.Combine(original, handler);
			current = Interlocked.CompareExchange(ref this.searchFinishedHandler, combined, original);
		}
		while (current != original);
	}

	public void RemoveSearchFinishedHandler(SearchFinishedHandler handler)
	{
		SearchFinishedHandler current = this.searchFinishedHandler;
		SearchFinishedHandler original;
		do
		{
			original = current;
			SearchFinishedHandler removed = (SearchFinishedHandler)Delegate.Remove(original, handler);
			current = Interlocked.CompareExchange(ref this.searchFinishedHandler, removed, original);
		}
		while (current != original);
	}

	public bool IsRunning()
	{
		return this.running > 0;
	}

	protected ProfileSearcher(ITaskLogger logger)
	{
		this.Logger = logger;
	}

	public void Search(ProfileSearcherConfiguration sink, ICancellableTask context)
	{
		// Atomically moves running from 0 to 1; a nonzero result means another Search on this
		// instance has not yet reached its finally block.
		if (Interlocked.CompareExchange(ref this.running, 1, 0) > 0)
		{
			throw new Exception("Triage Profile Search is still in progress. Searcher instance cannot handle more then one Search process");
		}
		this.context = context;
		try
		{
			// The queue must exist before SearchProfiles runs, because ReportProfiles enqueues
			// into it.
			ResultQueue queue = new ResultQueue(sink);
			queue.StartTime = DateTime.Now;
			this.resultQueue = queue;
			((IBasicLogger)this.Logger).LogMessage("Starting profiles search", Array.Empty<object>());
			this.SearchProfiles(sink, context);
		}
		catch (OperationCanceledException)
		{
			((IBasicLogger)this.Logger).LogMessage("Profiles search was cancelled by user", Array.Empty<object>());
			// Cancellation is absorbed and the queue marked complete; any other exception still
			// propagates once the finally block has run.
			this.resultQueue.IsComplete = true;
		}
		catch (CancelRequestedException)
		{
			((IBasicLogger)this.Logger).LogMessage("Profiles search was cancelled by user", Array.Empty<object>());
			this.resultQueue.IsComplete = true;
		}
		finally
		{
			this.resultQueue.EndTime = DateTime.Now;
			TimeSpan elapsed = this.resultQueue.EndTime - this.resultQueue.StartTime;
			((IBasicLogger)this.Logger).LogMessage("Profiles search completed. Elapsed time: {0}", new object[]
			{
				TimeFormatHelper.FormatTime(elapsed, null)
			});
			// The flag is cleared before the finished handler runs, so that handler may start a
			// new Search on this instance.
			this.running = 0;
			SearchFinishedHandler handler = this.searchFinishedHandler;
			if (handler != null)
			{
				handler.Invoke(this, new SearchFinishedEventArgs(this.resultQueue));
			}
		}
	}

	public ResultQueueBase GetSearchTimer()
	{
		return this.resultQueue;
	}

	protected void ReportProgress(string stage, long current, long total)
	{
		ProgressCallback handler = this.progressHandler;
		if (handler != null)
		{
			// Integer percentage capped at 100: current 30 of total 120 gives 3000/120 = 25, and
			// current 150 of 120 gives 125, clamped to 100.
			handler(stage, (int)Math.Min(100L * current / total, 100L));
		}
	}

	protected void ReportProfiles(IReadOnlyCollection<ProfileEntry> profiles)
	{
		// Entries are enqueued before the found handler runs, and the handler receives the same
		// collection.
		this.resultQueue.EnqueueAll(profiles);
		ProfilesFoundHandler handler = this.profilesFoundHandler;
		if (handler != null)
		{
			handler.Invoke(this, new ProfilesFoundEventArgs(profiles));
		}
	}

	/// <summary>
	/// Does nothing while context is null, i.e. before the first Search call.
	/// </summary>
	protected void CancelProcessing()
	{
		((ICancellable)this.context)?.ProcessCancel();
	}

	protected readonly ITaskLogger Logger;

	private ProgressCallback progressHandler;

	private ProfilesFoundHandler profilesFoundHandler;

	private SearchFinishedHandler searchFinishedHandler;

	private ICancellableTask context;

	/// <summary>
	/// Replaced on each Search and kept afterwards, so GetSearchTimer returns the last run's queue,
	/// or null before any run.
	/// </summary>
	private ResultQueue resultQueue;

	/// <summary>
	/// 1 while Search is in progress, 0 otherwise.
	/// </summary>
	private int running;
}
