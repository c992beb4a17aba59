/// <summary>
/// Holds a task's status and a settable cancellable task.
/// </summary>
public interface ITaskHolder
{
	EvidenceCenter.Base.TaskStatus Status { get; }
	ICancellable Task { get; set; }
}
