/*
 * A task status model whose IsCheckAll flag is always true.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks
{
	public class CheckAllStatusesModel : TaskStatusModel
	{
		public bool IsCheckAll { get { return true; } }
	}
}
