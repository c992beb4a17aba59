using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Triage.Ui.ViewModel.Pages;


namespace Triage.Ui.Controller;

/// <summary>
/// Stylet generates the implementation of this factory.
/// </summary>
public interface IReviewTriageOptionsViewModelFactory : IFactory
{
	public IReviewTriageOptionsViewModel CreateViewModel();
}
