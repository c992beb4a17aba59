/*
 * Produces data-type selection page view models for result type R by invoking the delegate
 * supplied at construction. It adds no setup of its own, so each view model comes back exactly as
 * that delegate built it.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public class DataTypesSelectionPageViewModelFactory<R> : IDataTypesSelectionPageViewModelFactory<R>, IFactory where R : ISearchHistoriesOptionsResult
    {
        private readonly Func<IDataTypesSelectionPageViewModel<R>> _primitiveFactory;

        public DataTypesSelectionPageViewModelFactory(Func<IDataTypesSelectionPageViewModel<R>> primitiveFactory)
        {
            _primitiveFactory = primitiveFactory;
        }

        public IDataTypesSelectionPageViewModel<R> CreateViewModel()
        {
            return _primitiveFactory();
        }
    }
}
