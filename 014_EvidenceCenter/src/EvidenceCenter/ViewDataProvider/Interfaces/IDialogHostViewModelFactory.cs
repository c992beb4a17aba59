using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDialogHostViewModelFactory : IFactory
    {
        IDialogHostViewModel CreateViewModel(IDialogControllable viewModel, DialogSizesPack sizes);

        IDialogHostViewModel CreateBorderlessDialogViewModel(IDialogControllable viewModel);
    }
}
