/*
 * Declares the navigation panel factory, which also reports whether the process runs with
 * administrator rights.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Triage.Ui.ViewModel.Pages;


namespace Triage.Ui.Controller;

public interface INavigationPanelViewModelFactory : IFactory
{
	public bool IsAdministrator { get; }
	public INavigationPanelViewModel CreateViewModel();
}
