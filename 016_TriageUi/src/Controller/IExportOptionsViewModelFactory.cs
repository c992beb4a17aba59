/*
 * Declares the factory the container implements to supply export options page view models.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Triage.Ui.ViewModel.Pages.Export;


namespace Triage.Ui.Controller;

public interface IExportOptionsViewModelFactory : IFactory
{
	public IExportOptionsViewModel CreateViewModel();
}
