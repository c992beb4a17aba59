using System;

/// <summary>
/// The triage export as the app sees it: progress and completion can be subscribed to and
/// unsubscribed from while an export runs.
/// </summary>
public interface IExportSource
{
	void SubscribeProgress(ProgressCallback value);

	void UnsubscribeProgress(ProgressCallback value);

	void SubscribeCompleted(Action<IExportSource> value);

	void UnsubscribeCompleted(Action<IExportSource> value);
}
