using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Last page: the progress of an export or a RAM capture, chosen by TypeOfProgressView.
    /// </summary>
    public interface IProgressDisplayViewModel : INavigationMember
    {
        TypeOfProgressView TypeOfProgressView { set; }
    }
}
