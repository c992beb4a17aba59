/*
 * Registers the launcher's view models with the StyletIoC container. Each interface for the
 * license wizard and its pages, the file browser control, the custom message box, the splash
 * screens and the task reporter maps to one concrete class. None of the bindings picks a scope, so
 * StyletIoC's default transient scope applies. Each request for one of these interfaces therefore
 * builds a fresh object with its own state. A page resolved twice is two separate pages.
 */
using EvidenceCenter.Launcher.ViewModel;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Launcher.ViewModel.LicenseWizard;
using EvidenceCenter.Launcher.ViewModel.Progress;
using StyletIoC;

namespace EvidenceCenter.Launcher.DiModules
{
    internal class ViewModelModule : StyletIoCModule
    {
        /// <summary>
        /// StyletIoC calls Load when the module is added to the container builder. The order of the
        /// Bind lines carries no meaning. When a class is requested, the container builds it
        /// through its constructor and resolves that constructor's parameters from these and other
        /// bindings.
        /// </summary>
        protected override void Load()
        {
            // The file browser control is registered like the pages. Each owner that resolves it
            // gets its own instance, which it must dispose, because the interface is IDisposable.
            Bind<IFileBrowserControlViewModel>().To<FileBrowserControlViewModel>();
            Bind<ILicenseWizardWindowViewModel>().To<LicenseWizardWindowViewModel>();
            Bind<ICustomMessageBoxViewModel>().To<CustomMessageBoxViewModel>();
            Bind<ILicenseWizardViewModel>().To<LicenseWizardViewModel>();
            Bind<ISelectElectronicActivationTypeViewModel>().To<SelectElectronicActivationTypeViewModel>();
            Bind<IOfflineActivationWithoutUsbBrowseFileWithCodePageViewModel>().To<OfflineActivationWithoutUsbBrowseFileWithCodePageViewModel>();
            Bind<IOfflineActivationViewModel>().To<OfflineActivationViewModel>();
            Bind<INetworkDongleConfigurationViewModel>().To<NetworkDongleConfigurationViewModel>();
            Bind<IBrowseLicensePageViewModel>().To<BrowseLicensePageViewModel>();
            Bind<ISuccessfullyActivatedLicensePageViewModel>().To<SuccessfullyActivatedLicensePageViewModel>();
            Bind<IOfflineActivationWithUsbPageViewModel>().To<OfflineActivationWithUsbPageViewModel>();
            Bind<IWaitForDiskWithFromServerFilePageViewModel>().To<WaitForDiskWithFromServerFilePageViewModel>();
            Bind<IOfflineActivationWithoutUsbSelectFolderPageViewModel>().To<OfflineActivationWithoutUsbSelectFolderPageViewModel>();
            Bind<IOfflineActivationWithoutUsbSendGeneratedFilesPageViewModel>().To<OfflineActivationWithoutUsbSendGeneratedFilesPageViewModel>();
            Bind<ILicenseIsExpiredPageViewModel>().To<LicenseIsExpiredPageViewModel>();
            Bind<IDongleNotInsertedViewModel>().To<DongleNotInsertedViewModel>();
            Bind<INetworkLicenseErrorPageViewModel>().To<NetworkLicenseErrorPageViewModel>();
            Bind<ITrialExpiredPageViewModel>().To<TrialExpiredPageViewModel>();
            // The splash window and the splash content have separate bindings, so each one is
            // built as its own object.
            Bind<ISplashScreenWindowViewModel>().To<SplashScreenWindowViewModel>();
            Bind<ISplashScreenViewModel>().To<SplashScreenViewModel>();
            Bind<ITaskReporterViewModel>().To<TaskReporterViewModel>();
        }
    }
}
