namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the task manager panel.
    /// </summary>
    public interface ITaskManagerViewModel
    {
    }
}
