/*
 * Factory that wraps a given root INavigationMember in a custom navigation frame view model.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ICustomNavigationFrameViewModelFactory : IFactory
    {
        ICustomNavigationFrameViewModel CreateViewModel(INavigationMember rootPage);
    }
}
