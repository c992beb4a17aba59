/*
 * View model for a wizard frame that receives pages through AddPage and exposes commands for next,
 * previous, cancel, finish and refresh, plus a flag for whether the current page has a task.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using System.ComponentModel;
using System.Windows.Input;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
	public interface ICustomNavigationFrameViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
	{
		void AddPage(INavigationMember rootMember);
		ICommand NextCommand { get; }
		ICommand PreviousCommand { get; }
		ICommand CancelCommand { get; }
		ICommand FinishCommand { get; }
		ICommand RefreshCommand { get; }
		bool ThePageHasTask { get; }
	}
}
