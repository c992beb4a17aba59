namespace EvidenceCenter.ViewDataProvider.Tasks
{
    /// <summary>
    /// A row of the task panel: one engine task with its state and child tasks.
    /// </summary>
    public interface ITaskInfoModel
    {
    }
}
