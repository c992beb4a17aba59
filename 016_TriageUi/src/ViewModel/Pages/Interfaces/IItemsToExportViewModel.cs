using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages.Export
{
    /// <summary>
    /// Page with the tree of found profiles to pick for export.
    /// </summary>
    public interface IItemsToExportViewModel : INavigationMember
    {
    }
}
