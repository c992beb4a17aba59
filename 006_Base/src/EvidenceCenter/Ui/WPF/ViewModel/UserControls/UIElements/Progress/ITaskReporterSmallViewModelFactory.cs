namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress
{
    /// <summary>
    /// Implemented by StyletIoC as an abstract factory; each call returns a new reporter.
    /// </summary>
    public interface ITaskReporterSmallViewModelFactory
    {
        ITaskReporterSmallViewModel CreateViewModel();
    }
}
