/*
 * Binds the factory interfaces that have hand-written implementations to those classes, covering
 * navigation frames, task reporters, file browser controls and dialog hosts, so the container
 * resolves each one to its concrete class.
 */
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using StyletIoC;

namespace Triage.Ui.Controller.DiModules;

internal class ConcreteFactoriesModule : StyletIoCModule
{
    protected override void Load()
    {
        Bind<ICustomNavigationFrameViewModelFactory>().To<CustomNavigationFrameViewModelFactory>();
        Bind<ITaskReporterViewModelFactory>().To<TaskReporterViewModelFactory>();
        Bind<IFileBrowserControlViewModelFactory>().To<FileBrowserControlViewModelFactory>();
        Bind<IDialogHostViewModelFactory>().To<DialogHostViewModelFactory>();
    }
}
