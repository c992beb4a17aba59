using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

namespace EvidenceCenter.Ui.Controller.TaskManager
{
	/// <summary>
	/// The case's queue of analysis tasks: each added task is saved, then waits until the planner
	/// runs it; the highest-priority kinds go first.
	/// </summary>
	public abstract class CaseTaskPool
	{
		private readonly object m_lock = new object();
		private readonly List<IAnalysisTask> m_waiting = new List<IAnalysisTask>();
		private readonly List<IAnalysisTask> m_running = new List<IAnalysisTask>();
		private readonly TaskExecutionPlanner m_planner;

		protected CaseTaskPool(IBasicLogger logger, Func<CaseTaskPool, IBasicLogger, TaskExecutionPlanner> createPlanner)
		{
			Logger = logger;
			m_planner = createPlanner(this, logger);
		}

		public IBasicLogger Logger { get; }

		protected abstract bool HasHighestPriority(IAnalysisTask task);

		protected abstract bool SaveTaskToDatabase(IAnalysisTask task, ThreadPriority priority);

		/// <summary>
		/// Queues the task and has the planner start it; false when it could not be saved.
		/// </summary>
		public bool AddTask(IAnalysisTask task, ThreadPriority priority)
		{
			if (!SaveTaskToDatabase(task, priority))
			{
				Logger.LogError("Task '{0}' could not be saved", task.TaskName);
				return false;
			}
			lock (m_lock)
			{
				m_waiting.Add(task);
			}
			m_planner.RunNext();
			return true;
		}

		public bool HasUnfinishedTasks()
		{
			lock (m_lock)
			{
				return m_waiting.Count > 0 || m_running.Count > 0;
			}
		}

		/// <summary>
		/// Drops the waiting tasks that match filter (all when it is null) and asks the matching
		/// running ones to stop, waiting until they have.
		/// </summary>
		public void CancelAll(Predicate<IAnalysisTask> filter)
		{
			List<IAnalysisTask> running;
			lock (m_lock)
			{
				m_waiting.RemoveAll(t => filter == null || filter(t));
				running = m_running.Where(t => filter == null || filter(t)).ToList();
			}
			foreach (IAnalysisTask task in running)
			{
				ManualResetEvent stopped = task.RequestCancel();
				if (stopped != null)
					stopped.WaitOne();
			}
		}

		/// <summary>
		/// Takes the next task to run (a highest-priority one first, else the oldest) and marks
		/// it running; null when none waits.
		/// </summary>
		internal IAnalysisTask TakeNext()
		{
			lock (m_lock)
			{
				if (m_waiting.Count == 0)
					return null;
				IAnalysisTask next = m_waiting.FirstOrDefault(HasHighestPriority) ?? m_waiting[0];
				m_waiting.Remove(next);
				m_running.Add(next);
				return next;
			}
		}

		internal void TaskFinished(IAnalysisTask task)
		{
			lock (m_lock)
			{
				m_running.Remove(task);
			}
		}
	}
}
