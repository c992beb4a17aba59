/*
 * Supplies an ExecutionTaskPool as this manager's pool, which brings in that pool's priority rule
 * and database saving.
 */
using EvidenceCenter.Ui.Controller.TaskManager;

internal sealed class CaseTaskManager : TaskManager<CaseTaskManager>
{
	protected override CaseTaskPool CreateTaskPool(TaskLogger logger)
	{
		return new ExecutionTaskPool(logger);
	}
}
