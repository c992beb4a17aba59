/*
 * Factory contract that hands out a custom message box view model.
 */
namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    public interface ICustomMessageBoxViewModelFactory
    {
        ICustomMessageBoxViewModel CreateViewModel();
    }
}
