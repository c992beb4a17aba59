using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using Triage.Base.Ui.Results;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Wizard's first page: licence notice, then on to RAM choice or source selection.
    /// </summary>
    public interface IHomeViewModel : INavigationDataAcquisitionMember<TriageOptionsResult>
    {
    }
}
