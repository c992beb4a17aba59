using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Page choosing a disk or a folder as the search source.
    /// </summary>
    public interface ISelectSourceViewModel : INavigationMember
    {
    }
}
