using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using StyletIoC;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Makes a new dialog host from the container for each dialog and puts the content in it.
    /// </summary>
    public class DialogHostViewModelFactory : IDialogHostViewModelFactory
    {
        private readonly IContainer _container;

        public DialogHostViewModelFactory(IContainer container)
        {
            _container = container;
        }

        public IDialogHostViewModel CreateViewModel(IDialogControllable viewModel, DialogSizesPack sizes)
        {
            IDialogHostViewModel host = _container.Get<IDialogHostViewModel>();
            host.SetSize(sizes);
            host.SetActiveItem(viewModel);
            return host;
        }

        /// <summary>
        /// A borderless dialog takes the size of its content.
        /// </summary>
        public IDialogHostViewModel CreateBorderlessDialogViewModel(IDialogControllable viewModel)
        {
            return CreateViewModel(viewModel, DialogSizesPack.SizeToContent);
        }
    }
}
