using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page that shows the chosen options before the search starts.
    /// </summary>
    public interface IReviewTriageOptionsViewModel : INavigationMember
    {
    }
}
