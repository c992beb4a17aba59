/*
 * Factory for the data-types selection page view model, generic over the same
 * ISearchHistoriesOptionsResult type R.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IDataTypesSelectionPageViewModelFactory<R> : IFactory where R : ISearchHistoriesOptionsResult
    {
        IDataTypesSelectionPageViewModel<R> CreateViewModel();
    }
}
