/*
 * Registers with the StyletIoC container the factory interfaces the UI uses to obtain page view
 * models and the RAM capturer, and the container generates each factory implementation at runtime.
 * The generated factories build their products from the interface bindings in ModelsModule.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using StyletIoC;

namespace Triage.Ui.Controller.DiModules;

internal class AbstractFactoriesModule : StyletIoCModule
{
    protected override void Load()
    {
        Bind<IRamOrNotRamViewModelFactory>().ToAbstractFactory();
        Bind<IRamOptionsViewModelFactory>().ToAbstractFactory();
        Bind<ISelectSourceViewModelFactory>().ToAbstractFactory();
        Bind<IProgressDisplayViewModelFactory>().ToAbstractFactory();
        Bind<IDriveSelectionViewModelFactory>().ToAbstractFactory();
        Bind<IProfileSearchOptionsViewModelFactory>().ToAbstractFactory();
        Bind<IReviewTriageOptionsViewModelFactory>().ToAbstractFactory();
        Bind<ITriageProgressDisplayViewModelFactory>().ToAbstractFactory();
        Bind<IItemsToExportViewModelFactory>().ToAbstractFactory();
        Bind<IExportOptionsViewModelFactory>().ToAbstractFactory();
        Bind<IHashsetDbSelectionViewModelFactory>().ToAbstractFactory();
        Bind<IProgressDisplayDialogHostViewModelFactory>().ToAbstractFactory();
        Bind<IDetailedErrorViewModelFactory>().ToAbstractFactory();
        Bind<IHomeViewModelFactory>().ToAbstractFactory();
        Bind<IRamCapturerFactory>().ToAbstractFactory();
        Bind<IRamCapturer>().To<RamCapturer>();

        // The navigation panel factory is one prebuilt instance, and the administrator check runs
        // once when the module loads, so a later change of rights is not seen.
        Bind<INavigationPanelViewModelFactory>().ToInstance(new NavigationPanelViewModelFactory(EvidenceCenter.Launcher.Helpers.ProcessStartHelper.IsAdministrator()));
    }
}
