/*
 * Factory contract that hands out the splash screen content view model.
 */
namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    public interface ISplashScreenViewModelFactory
    {
        ISplashScreenViewModel CreateViewModel();
    }
}
