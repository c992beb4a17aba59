namespace EvidenceCenter.Ui.View.TaskManagerView
{
    /// <summary>
    /// The new state of a task row that the task monitor reports in TaskStateChangedArgs; the
    /// controller that raises it sets the values.
    /// </summary>
    public enum TaskViewState
    {
    }
}
