using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// The triage export as the app sees it: progress and completion (raised when free space runs
/// out) can be subscribed to and unsubscribed from while an export runs; the pages also ask it
/// for the size of what a path would export.
/// </summary>
public interface IExportSource : DevicePropertyContext
{
	void SubscribeProgress(ProgressCallback value);

	void UnsubscribeProgress(ProgressCallback value);

	void SubscribeCompleted(Action<IExportSource> value);

	void UnsubscribeCompleted(Action<IExportSource> value);

	TaskStatus RunExport(string exportDir, IReadOnlyCollection<IProfile> selectedProfiles, DateTime triageStartDate, DateTime triageEndDate, ICancellableTask options, TaskLogger logger);
}
