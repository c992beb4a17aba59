/*
 * Creates a navigation frame view model from the injected delegate and seeds it with the given
 * root page before handing it back.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public class CustomNavigationFrameViewModelFactory : ICustomNavigationFrameViewModelFactory, IFactory
    {
        private readonly Func<ICustomNavigationFrameViewModel> _primitiveFrameFactory;

        public CustomNavigationFrameViewModelFactory(Func<ICustomNavigationFrameViewModel> primitiveFrameFactory)
        {
            _primitiveFrameFactory = primitiveFrameFactory;
        }

        public ICustomNavigationFrameViewModel CreateViewModel(INavigationMember rootPage)
        {
            ICustomNavigationFrameViewModel vm = _primitiveFrameFactory();
            // The root page is added before the frame is returned, so callers receive a frame that
            // already contains that page.
            vm.AddPage(rootPage);
            return vm;
        }
    }
}
