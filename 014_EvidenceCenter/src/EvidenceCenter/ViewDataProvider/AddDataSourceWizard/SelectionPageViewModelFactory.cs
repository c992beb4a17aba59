/*
 * Builds selection-page view models from an injected delegate and stamps each one with the
 * requested SelectionPageDataType before handing it out.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    using System;
				
    public class SelectionPageViewModelFactory : ISelectionPageViewModelFactory
    {
        private readonly Func<ISelectionPageViewModel> _selectionPageViewModelPrimitiveFactory;

        public SelectionPageViewModelFactory(Func<ISelectionPageViewModel> selectionPageViewModelPrimitiveFactory){
			_selectionPageViewModelPrimitiveFactory = selectionPageViewModelPrimitiveFactory;            
        }

        public ISelectionPageViewModel CreateViewModel(SelectionPageDataType type)
        {
            var viewModel = _selectionPageViewModelPrimitiveFactory();
            // The type is set before the view model is returned, so callers never receive one that
            // has no type.
            viewModel.SetType(type);
            return viewModel;
        }
    }
}
