namespace EvidenceCenter.ViewDataProvider.Interfaces.Export
{
    /// <summary>
    /// A task of the task manager view, as the task list export takes it.
    /// </summary>
    public interface ITaskInfo
    {
    }
}
