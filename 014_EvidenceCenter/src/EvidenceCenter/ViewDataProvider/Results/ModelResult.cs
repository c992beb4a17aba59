/*
 * Hands a view model back as a result; the reference is stored unchanged, with no null check.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.Results
{
    public class ModelResult : ReturnedResultBase
    {
        private readonly IViewModelBase _viewModel;

        public ModelResult(IViewModelBase viewModel)
        {
            _viewModel = viewModel;
        }

        public IViewModelBase ViewModel => _viewModel;
    }
}
