using System;
using System.Threading;
using Fennetor.Core.Logging;

namespace EvidenceCenter.Ui.Controller.TaskManager
{
	/// <summary>
	/// Runs the pool's tasks, each on its own background thread, in the order the pool gives them.
	/// </summary>
	public class TaskExecutionPlanner
	{
		private readonly CaseTaskPool m_pool;
		private readonly IBasicLogger m_logger;

		public TaskExecutionPlanner(CaseTaskPool pool, IBasicLogger logger)
		{
			m_pool = pool;
			m_logger = logger;
		}

		public void RunNext()
		{
			IAnalysisTask task = m_pool.TakeNext();
			if (task == null)
				return;
			var thread = new Thread(() => Run(task))
			{
				Name = task.TaskName,
				IsBackground = true
			};
			thread.Start();
		}

		/// <summary>
		/// A task that throws is logged and counted as finished.
		/// </summary>
		private void Run(IAnalysisTask task)
		{
			try
			{
				task.Run();
			}
			catch (Exception ex)
			{
				m_logger.LogError("Task '{0}' failed", ex, task.TaskName);
			}
			finally
			{
				m_pool.TaskFinished(task);
			}
		}
	}
}
