using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages.Export
{
    /// <summary>
    /// Page with the export's target folder.
    /// </summary>
    public interface IExportOptionsViewModel : INavigationMember
    {
    }
}
