namespace EvidenceCenter.Ui.Controller.TaskManager
{
    /// <summary>
    /// One task of the task manager, as loaded from the case.
    /// </summary>
    public interface ITaskData
    {
    }
}
