namespace EvidenceCenter.Ui.View.TaskManagerView
{
    /// <summary>
    /// View model of a task shown in the task manager.
    /// </summary>
    public interface IProcessingTaskViewModel
    {
    }
}
