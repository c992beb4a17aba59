using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page choosing between RAM capture and a profile search.
    /// </summary>
    public interface IRamOrNotRamViewModel : INavigationMember
    {
    }
}
