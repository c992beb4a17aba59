/*
 * Maps view-model interfaces to their concrete classes in StyletIoC, and binds ShellViewModel to
 * itself so it can be requested by its own type. No scope is given, so these bindings are
 * transient and each resolve creates a new instance.
 */
using Base.Ui.WPF.ViewModel;
using Base.Ui.WPF.ViewModel.Dialogs;
using Base.Ui.WPF.ViewModel.Interfaces;
using Base.Ui.WPF.ViewModel.MessageBox;
using Base.Ui.WPF.ViewModel.Tutorial;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.QuestionForm;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using StyletIoC;

namespace Base.Ui.WPF.Managers;

internal class ModelsModule : StyletIoCModule
{
	protected override void Load()
	{
		Bind<ShellViewModel>().ToSelf();
		Bind<ITaskReporterViewModel>().To<TaskReporterViewModel>();
		Bind<IProgressDisplayDialogHostViewModel>().To<ProgressDisplayDialogHostViewModel>();
		Bind<ICustomMessageBoxViewModel>().To<CustomMessageBoxViewModel>();
		Bind<ITaskReporterSmallViewModel>().To<TaskReporterSmallViewModel>();
		Bind<ITutorialPanelViewModel>().To<TutorialPanelViewModel>();
        Bind<IAdvertisementDialogViewModel>().To<AdvertisementDialogViewModel>();
    }
}
