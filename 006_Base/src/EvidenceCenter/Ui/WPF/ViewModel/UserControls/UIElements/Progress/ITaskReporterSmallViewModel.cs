using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress
{
    /// <summary>
    /// A task reporter shown in the small progress view; same members as the full reporter.
    /// </summary>
    public interface ITaskReporterSmallViewModel : ITaskReporterViewModel
    {
    }
}
