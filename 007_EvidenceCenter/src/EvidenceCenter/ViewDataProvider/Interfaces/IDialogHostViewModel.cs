/*
 * Hosts dialog content: it sets a size preset, the active controllable item, the window parameters
 * and a callback for returned results, and it extracts the active item's result.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Results;
using System;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
	public interface IDialogHostViewModel : IViewModelBase, INotifyPropertyChanged
	{
		void SetSize(DialogSizesPack sizes);
		void SetActiveItem(IDialogControllable dialogControllable);
		void SetDialogWindowParams(IViewModelBase contentViewModel, bool notModal = false, Action onAboutClicked = null);
		void SetCallbackAction(Action<IReturnedResult> action = null);
		IReturnedResult ExtractResultFromActiveItem();
	}
}
