/*
 * Creates a selection page view model already given its SelectionPageDataType.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISelectionPageViewModelFactory : IFactory
    {
        ISelectionPageViewModel CreateViewModel(SelectionPageDataType type);
    }
}
