/*
 * Factory contract that hands out the splash screen window view model.
 */
namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    public interface ISplashScreenWindowViewModelFactory
    {
        ISplashScreenWindowViewModel CreateViewModel();
    }
}
