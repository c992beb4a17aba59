/*
 * Task pool that plans work with a TaskExecutionPlanner, puts image-processing tasks first and
 * stores each task as a database row linked to its parent's row.
 */
using System;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Ui.Controller.TaskManager;

internal sealed class ExecutionTaskPool : CaseTaskPool
{
	public ExecutionTaskPool(IBasicLogger logger)
		: base(logger, (CaseTaskPool _, IBasicLogger log) => new TaskExecutionPlanner(_, log))
	{
	}

	protected override bool HasHighestPriority(IAnalysisTask task)
	{
		return task.TaskType == TaskKind.ProcessImage;
	}

	/// <summary>
	/// Any exception from finding the parent id or from Save is swallowed and reported as false.
	/// </summary>
	protected override bool SaveTaskToDatabase(IAnalysisTask task, ThreadPriority priority)
	{
		bool result;
		try
		{
			int parentRecordId = GetParentRecordId(task);
			TaskItem saver = new TaskItem(task, priority, parentRecordId);
			saver.Save();
			result = true;
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Returns -1 when there is no parent, either because the task is top level or because no
	/// parent task is found; otherwise the parent's row id is looked up by its Guid.
	/// </summary>
	private static int GetParentRecordId(IAnalysisTask task)
	{
		if (task.IsTopLevel)
		{
			return -1;
		}
		IAnalysisTask parentTask = task.GetRootTask();
		if (parentTask != null)
		{
			return TaskItem.GetIdByGuid(parentTask.Guid);
		}
		return -1;
	}
}
