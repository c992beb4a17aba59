/*
 * Creates IAcquireReviewPage view models for a result type R constrained to
 * ISearchHistoriesOptionsResult.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAcquireReviewPageViewModelFactory<R> where R : ISearchHistoriesOptionsResult
    {
        IAcquireReviewPage<R> CreateViewModel();
    }
}
