/*
 * Hands out review-page view models for result type R by calling the delegate given at
 * construction, so each call yields whatever that delegate returns.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public class AcquireReviewPageViewModelFactory<R> : IAcquireReviewPageViewModelFactory<R> where R : ISearchHistoriesOptionsResult
    {
        private readonly Func<IAcquireReviewPage<R>> _func;

        public AcquireReviewPageViewModelFactory(Func<IAcquireReviewPage<R>> func)
        {
            _func = func;
        }

        public IAcquireReviewPage<R> CreateViewModel()
        {
            return _func();
        }
    }
}
