/*
 * Has StyletIoC generate implementations of four factory interfaces. Each generated method
 * resolves its return type from the container, so that type needs a binding there.
 */
using Base.Ui.WPF.ViewModel.Interfaces;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress;
using EvidenceCenter.ViewDataProvider.Interfaces;
using StyletIoC;

namespace Base.Ui.WPF.Managers;

internal class AbstractFactoriesModule : StyletIoCModule
{
	protected override void Load()
	{
		Bind<ICustomMessageBoxViewModelFactory>().ToAbstractFactory();
		Bind<ITaskReporterSmallViewModelFactory>().ToAbstractFactory();
		Bind<ITutorialPanelViewModelFactory>().ToAbstractFactory();
        Bind<IAdvertisementDialogViewModelFactory>().ToAbstractFactory();
    }
}
