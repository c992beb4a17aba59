/*
 * Maps each view model interface of the triage UI to its implementing class, so the container and
 * the abstract factories generated from AbstractFactoriesModule can build pages without knowing
 * the concrete types. None of these bindings sets a scope, so StyletIoC's default transient scope
 * applies and each resolve produces a new instance.
 */
using Base.Ui.WPF.ViewModel.Dialogs;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using StyletIoC;
using Triage.Ui.ViewModel;
using Triage.Ui.ViewModel.ErrorDialog;
using Triage.Ui.ViewModel.Navigation;
using Triage.Ui.ViewModel.Pages;
using Triage.Ui.ViewModel.Pages.Export;
using Triage.Ui.ViewModel.Pages.TriageProgress;

namespace Triage.Ui.Controller.DiModules;

internal class ModelsModule : StyletIoCModule
{
    protected override void Load()
    {
        Bind<IMainControlViewModel>().To<MainControlViewModel>();

        Bind<ICustomNavigationFrameViewModel>().To<CustomNavigationFrameViewModel>();

        Bind<IRamOrNotRamViewModel>().To<RamOrNotRamViewModel>();
        Bind<IRamOptionsViewModel>().To<RamOptionsViewModel>();
        Bind<ISelectSourceViewModel>().To<SelectSourceViewModel>();
        Bind<IProgressDisplayViewModel>().To<ProgressDisplayViewModel>();
        Bind<IDriveSelectionViewModel>().To<DriveSelectionViewModel>();
        Bind<IProfileSearchOptionsViewModel>().To<ProfileSearchOptionsViewModel>();
        Bind<IReviewTriageOptionsViewModel>().To<ReviewTriageOptionsViewModel>();
        Bind<ITriageProgressDisplayViewModel>().To<TriageProgressDisplayViewModel>();
        Bind<IItemsToExportViewModel>().To<ItemsToExportViewModel>();
        Bind<IExportOptionsViewModel>().To<ExportOptionsViewModel>();
        Bind<IFileBrowserControlViewModel>().To<FileBrowserControlViewModel>();
        Bind<IHashsetDbSelectionViewModel>().To<HashsetDbSelectionViewModel>();
        Bind<IDialogHostViewModel>().To<DialogHostViewModel>();
        Bind<IDetailedErrorViewModel>().To<DetailedErrorViewModel>();


        Bind<IHomeViewModel>().To<HomeViewModel>();
        // NavigationPanelViewModelFactory builds its panel with new rather than through the
        // container, so that factory does not use this binding; only direct resolves of the
        // interface do.
        Bind<INavigationPanelViewModel>().To<NavigationPanelViewModel>();
    }
}
