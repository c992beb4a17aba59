namespace EvidenceCenter
{
    /// <summary>
    /// Shows the progress of running tasks to the user.
    /// </summary>
    public interface ITasksProgressPresenter
    {
    }
}
