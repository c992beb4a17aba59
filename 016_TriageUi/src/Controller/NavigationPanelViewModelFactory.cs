/*
 * Creates navigation panel view models whose RAM acquisition is enabled only when the
 * administrator flag given at construction is true.
 */
using Triage.Ui.ViewModel.Pages;

namespace Triage.Ui.Controller;

public class NavigationPanelViewModelFactory : INavigationPanelViewModelFactory
{
    public bool IsAdministrator { get; }

    public NavigationPanelViewModelFactory(bool isAdministrator)
    {
        IsAdministrator = isAdministrator;
    }

    public INavigationPanelViewModel CreateViewModel()
    {
        return new NavigationPanelViewModel
               {
                   RAMAcquisitionEnabled = IsAdministrator
               };
    }
}
