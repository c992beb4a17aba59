/*
 * Status values for tasks, also used for the progress bar status, and NotDefined is the last
 * member.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks.Enums
{
	public enum TaskStatus
	{
		NotStarted,
		InProcess,
		Success,
		Failure,
		Errors,
		Canceled,
		Pending,
		Processing,
		Queue,
		Completed,
		Error,
		Skipped,
		NotDefined
	}
}
