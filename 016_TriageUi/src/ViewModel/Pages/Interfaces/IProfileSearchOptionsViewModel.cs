using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page with the search options: skin detection and hash-set databases.
    /// </summary>
    public interface IProfileSearchOptionsViewModel : INavigationMember
    {
    }
}
