using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page that runs the profile search and shows its progress.
    /// </summary>
    public interface ITriageProgressDisplayViewModel : INavigationMember
    {
    }
}
