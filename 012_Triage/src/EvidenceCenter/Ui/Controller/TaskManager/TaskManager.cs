using System;
using System.Collections.Generic;
using System.Threading;

namespace EvidenceCenter.Ui.Controller.TaskManager
{
	/// <summary>
	/// One instance per program (Instance): runs the program's work items (AppServices.Catalog) and
	/// holds the pool of analysis tasks, which the derived manager creates; reports whether anything
	/// is still unfinished and cancels the tasks.
	/// </summary>
	public abstract class TaskManager<T> : ITaskScheduler where T : TaskManager<T>, new()
	{
		private static readonly Lazy<T> s_instance = new Lazy<T>(() => new T(), LazyThreadSafetyMode.ExecutionAndPublication);

		private readonly object m_lock = new object();
		private readonly List<string> m_runningItems = new List<string>();
		private CaseTaskPool m_taskPool;

		public static T Instance => s_instance.Value;

		protected abstract CaseTaskPool CreateTaskPool(TaskLogger logger);

		/// <summary>
		/// The pool of analysis tasks, created on first use with a logger writing to logFile.
		/// </summary>
		public CaseTaskPool GetTaskPool(string logFile)
		{
			lock (m_lock)
			{
				if (m_taskPool == null)
					m_taskPool = CreateTaskPool(new TaskLogger(logFile));
				return m_taskPool;
			}
		}

		public bool HasUnfinishedTasks()
		{
			CaseTaskPool pool;
			lock (m_lock)
			{
				if (m_runningItems.Count > 0)
					return true;
				pool = m_taskPool;
			}
			return pool != null && pool.HasUnfinishedTasks();
		}

		/// <summary>
		/// Cancels the pool's tasks that match filter (all of them when filter is null) and waits
		/// until each has stopped.
		/// </summary>
		public void CancelAllTasks(Predicate<IAnalysisTask> filter)
		{
			CaseTaskPool pool;
			lock (m_lock)
			{
				pool = m_taskPool;
			}
			if (pool != null)
				pool.CancelAll(filter);
		}

		public void QueueUserTaskItem(WaitCallback callback, string name)
		{
			Track(name);
			var thread = new Thread(state => RunItem(() => callback(state), name))
			{
				Name = name,
				IsBackground = true
			};
			thread.Start(null);
		}

		public void QueueUserTaskItemInThreadPool(Action action, string name)
		{
			Track(name);
			ThreadPool.QueueUserWorkItem(_ => RunItem(action, name));
		}

		private void Track(string name)
		{
			lock (m_lock)
			{
				m_runningItems.Add(name);
			}
		}

		/// <summary>
		/// A failing item is logged and counted as finished; the exception goes no further.
		/// </summary>
		private void RunItem(Action action, string name)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				CaseTaskPool pool;
				lock (m_lock)
				{
					pool = m_taskPool;
				}
				if (pool != null)
					pool.Logger.LogError("Task '{0}' failed", ex, name);
			}
			finally
			{
				lock (m_lock)
				{
					m_runningItems.Remove(name);
				}
			}
		}
	}
}
