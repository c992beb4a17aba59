/*
 * Exposes the cancellation source of a background task and whether the task's result is OK.
 */
using System.Threading;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public interface IHasBackgroundTask
	{
		CancellationTokenSource TokenSource { get; }
		bool IsTaskResultOk { get; }
	}
}
