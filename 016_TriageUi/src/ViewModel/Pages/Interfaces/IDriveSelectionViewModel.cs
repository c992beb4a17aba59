using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page listing the disks to search.
    /// </summary>
    public interface IDriveSelectionViewModel : INavigationMember
    {
    }
}
