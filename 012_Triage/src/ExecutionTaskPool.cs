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

	/// <summary>
	/// Image-processing tasks outrank all other kinds.
	/// </summary>
	protected override bool HasHighestPriority(ScanTask task)
	{
		return task.TaskType == TaskKind.ProcessImage;
	}

	/// <summary>
	/// Any exception while saving is caught and reported as false, so the caller gets no exception
	/// from this method.
	/// </summary>
	protected override bool SaveTaskToDatabase(ScanTask task, ThreadPriority priority)
	{
		bool result;
		try
		{
			int parentRecordId = GetParentRecordId(task);
			TaskRecordSaver saver = new TaskRecordSaver(task, priority, parentRecordId);
			saver.p();
			result = true;
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// -1 means no parent record: top-level tasks, and tasks with no recorded parent.
	/// </summary>
	private static int GetParentRecordId(ScanTask task)
	{
		if (task.IsTopLevel)
		{
			return -1;
		}
		ScanTask parentTask = task.GetRootTask();
		if (parentTask != null)
		{
			return TaskRecordSaver.a(parentTask.Guid);
		}
		return -1;
	}
}
