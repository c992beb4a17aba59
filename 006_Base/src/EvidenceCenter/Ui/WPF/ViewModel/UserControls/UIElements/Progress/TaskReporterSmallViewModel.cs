/*
 * Small task reporter view model whose behaviour all comes from TaskReporterViewModel.
 */
namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress;

public class TaskReporterSmallViewModel : TaskReporterViewModel, ITaskReporterSmallViewModel
{
    public TaskReporterSmallViewModel() : base() { }
}
