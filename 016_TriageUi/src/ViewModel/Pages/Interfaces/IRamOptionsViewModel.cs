using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page with the RAM capture's target folder.
    /// </summary>
    public interface IRamOptionsViewModel : INavigationMember
    {
    }
}
