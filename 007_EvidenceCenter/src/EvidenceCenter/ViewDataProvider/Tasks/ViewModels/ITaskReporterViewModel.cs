/*
 * A task dialog view model that runs zero or more operations asynchronously, takes the
 * cancellation source to use, shows status text and can force progress to be shown.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using System.Threading.Tasks;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public interface ITaskReporterViewModel : ITaskReporter, IHasBackgroundTask, IProgressReporter, IDialogControllable
	{
		Task ExecuteTaskAsync(params IOperationNotifier[] operations);
		void SetTokenSource(System.Threading.CancellationTokenSource tokenSource);
		string Status { get; set; }
		void ForceShowProgress(bool forceValue);
	}
}
