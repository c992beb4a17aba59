/*
 * Runs background jobs, each on a new background thread at below-normal priority, and can track
 * them in a locked list while raising start, state-change and completion events. Launch wraps the
 * job in a callback that calls RunTask under SafeInvoker.RunFiltered. RunTask registers the job,
 * invokes its scope with a ProgressReporter, then RemoveRunningTask unregisters it and calls
 * StartJob with the result and status. A fault goes through OnTaskFaulted, which reports Faulted
 * along the same removal path. Untracked jobs skip the list and the events but still reach
 * StartJob.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

[Obsolete("Use ApplicationEnvironment.TaskManager instead")]
public class TaskManager : BaseCircularDependey<TaskManager>
{
	private readonly List<BackgroundJob> m_runningTasks = new List<BackgroundJob>();
	private readonly object m_runningTasksLock = new object();

	public event EventHandler<SourceEventArgs> TaskStarted;

	public event EventHandler<JobEventArgs> TaskCompleted;

	public event EventHandler<TableItemEventArgs> TaskStateChanged;


	protected override void FinalConstruct()
	{
	}

	/// <summary>
	/// Counts only tracked jobs, since untracked launches never enter the list.
	/// </summary>
	public bool HasActiveTasks => m_runningTasks.Count > 0;


	/// <summary>
	/// An interruptable job is only registered here, not launched; otherwise it runs at once,
	/// untracked.
	/// </summary>
	public BackgroundJob StartTask(ExportSettings work, string taskName, Action<TaskInfo> action, bool userInterruptable, object info = null)
	{
		var newTask = new BackgroundJob(work, taskName, info);
		if (action != null)
			newTask.AddCompletedHandler((sender, e) => action(e.GetStatus()));
		if (userInterruptable)
			newTask.RegisterJob();
		else
			Launch(newTask, false);
		return newTask;
	}

	/// <summary>
	/// The sleep happens on the job's own thread, so a delayMs of 500 holds that thread half a
	/// second before action runs.
	/// </summary>
	public void StartDelayed(int delayMs, Action action)
	{
		CreateTask(t =>
		{
			Thread.Sleep(delayMs);
			action();
		}, ">Delay " + delayMs);
	}

	public BackgroundJob CreateTask(Action<ILogSource> action, string taskName, object info = null, EventHandler<JobEventArgs> completed = null)
	{
		// The wrapper always returns null, so completion sees a null result.
		var task = new BackgroundJob(new ExportSettings(context =>
		{
			action(context);
			return null;
		}), taskName, info);
		if (completed != null)
			task.AddCompletedHandler(completed);
		Launch(task, false);
		return task;
	}

	private void RunOnThread(BackgroundJob task, object state = null)
	{
		// This runs the callback stored by Launch, so SetCallback must come before this call.
		var thread = new Thread(task.GetCallback().Invoke)
		{
			Name = task.GetLabel(),
			IsBackground = true,
			Priority = ThreadPriority.BelowNormal
		};
		task.SetWorker(thread);
		thread.Start(state);
	}

	public void Launch(BackgroundJob task, bool track = true)
	{
		Action<object> callback = state => SafeInvoker.RunFiltered(
			() => RunTask(task, track),
			ex =>
			{
				OnTaskFaulted(task, track);
				return false;
			},
			null);
		task.SetCallback(callback);
		RunOnThread(task, null);
	}

	private void RunTask(BackgroundJob task, bool track)
	{
		AddRunningTask(task, track);
		object result;
		TaskStatus status;
		using (var progress = new ProgressReporter())
		{
			progress.AttachSource(task);
			if (track)
				progress.ProgressChanged += (sender, e) => RaiseStateChanged(task, e);
			// The result and the status are both read before the reporter is disposed.
			result = task.GetScope().Invoke(progress);
			status = progress.GetStatus();
		}

		RemoveRunningTask(task, result, status, track);
	}

	private void RaiseStateChanged(BackgroundJob task, ItemEventArgs args)
	{
		if (TaskStateChanged == null)
			return;

		SafeInvoker.RunFilteredWithLogger((IBasicLogger) AppServices.SecondaryStore,
			() => TaskStateChanged(this, new TableItemEventArgs(task, args.Context, args.Id, args.Path, args.Message, args.Data)),
			null, null, false);
	}

	private void AddRunningTask(BackgroundJob task, bool track)
	{
		if (!track)
			return;

		lock (m_runningTasksLock)
		{
			m_runningTasks.Add(task);
		}

		if (TaskStarted != null)
			SafeInvoker.RunFilteredWithLogger((IBasicLogger) AppServices.SecondaryStore,
				() => TaskStarted(this, new SourceEventArgs(task)),
				null, null, false);

		// Unknown with Id 0 marks the start; removal sends Option2.
		RaiseStateChanged(task, new ItemEventArgs(RecordKind.Unknown, 0, task.GetLabel(), null, null));
	}

	private void OnTaskFaulted(BackgroundJob task, bool track)
	{
		RemoveRunningTask(task, null, TaskStatus.Faulted, track);
	}

	private void RemoveRunningTask(BackgroundJob task, object result, TaskStatus status, bool track)
	{
		if (track)
		{
			lock (m_runningTasksLock)
			{
				m_runningTasks.Remove(task);
			}

			RaiseStateChanged(task, new ItemEventArgs(RecordKind.Option2, 0, task.GetLabel(), null, null));
		}

		// StartJob runs whether or not the job is tracked.
		SafeInvoker.RunFiltered(() =>
		{
			task.StartJob(result, status);
			if (!track)
				return;

			// The local copy keeps a concurrent unsubscribe from nulling the handler between the
			// check and the call.
			var ev = TaskCompleted;
			if (ev != null)
				ev(this, new JobEventArgs(new TaskInfo(status, result, task), task));
		}, null, null);
	}
}
