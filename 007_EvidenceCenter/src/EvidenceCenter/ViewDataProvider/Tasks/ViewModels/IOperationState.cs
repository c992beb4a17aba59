/*
 * Operation state that reports only whether the operation succeeded.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public interface IOperationState
	{
		bool IsSuccessful { get; }
	}
}
