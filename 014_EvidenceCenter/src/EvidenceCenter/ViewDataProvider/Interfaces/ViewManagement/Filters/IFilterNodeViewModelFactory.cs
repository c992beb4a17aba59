/*
 * Builds a filter node view model from a display name and a filter view model.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters
{
    public interface IFilterNodeViewModelFactory
    {
        IFilterNodeViewModel CreateViewModel(string displayName, IFilterViewModel filterViewModel);
    }
}
