/*
 * Forwards a background job's progress, messages and records to ProgressChanged subscribers, and
 * tracks completion through a manual-reset event that the job's progress event sets. Progress
 * comes either from a timer estimate (LogCount) that climbs toward 90 percent over a given time,
 * or from step counts mapped into an offset/range window (LogProgress, then LogStep). Errors go to
 * the logger and to a status accumulator that GetStatus reads. AttachSource must run before
 * anything that reads Tasks, including progress events and Dispose.
 */
using System;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public class ProgressReporter : ILogSource, IDisposable
{
	public event EventHandler<ItemEventArgs> ProgressChanged;

	public void AttachSource(BackgroundJob task)
	{
		this.Tasks = task;
		// Every job event sets doneEvent, and because it is a manual-reset event it stays set.
		this.Tasks.AddProgressHandler(new EventHandler<JobEventArgs>(this.OnJobEvent));
	}

	private void OnJobEvent(object sender, JobEventArgs e)
	{
		this.doneEvent.Set();
	}

	public IBasicLogger Logger
	{
		get
		{
			return AppServices.SecondaryStore;
		}
	}

	public BackgroundJob Tasks
	{
		get
		{
			return this.tasks;
		}
		private set
		{
			this.tasks = value;
		}
	}

	public void LogInfo(string message)
	{
		this.RaiseMessage(message);
	}

	public void LogCount(int seconds)
	{
		// A repeat call while the estimate runs is ignored, so the first duration and start time
		// stay in effect.
		if (this.timer != null)
		{
			return;
		}
		this.durationMs = seconds * 1000;
		this.startTime = DateTime.Now;
		// The timer fires on a thread-pool thread every 500 ms, starting 500 ms after this call.
		this.timer = new Timer(new TimerCallback(this.OnTimer), null, 500, 500);
	}

	private void OnTimer(object state)
	{
		SafeInvoker.RunFiltered(new Action(this.UpdateEstimate), ex => true, null);
	}

	private void UpdateEstimate()
	{
		double totalMilliseconds = (DateTime.Now - this.startTime).TotalMilliseconds;
		// Elapsed time is capped at the duration and scaled to 90. For example, with 10 s given
		// and 5 s elapsed, this yields 45, and it stays at 90 after 10 s.
		int num = (int)(Math.Min(1.0, totalMilliseconds / (double)this.durationMs) * 90.0);
		if (num != this.lastPercent)
		{
			this.lastPercent = num;
			this.RaiseProgress(num);
		}
	}

	public void LogProgress(int offset, int range, int total)
	{
		bool flag = this.timer != null;
		if (flag)
		{
			// Real step counts replace the time estimate from here on.
			this.StopTimer();
		}
		this.total = total;
		this.offset = offset;
		this.range = range;
	}

	public void LogWarning(int total)
	{
		this.LogProgress(0, 100, total);
	}

	public void LogStep(int completed)
	{
		this.statusAccumulator.SuccessItem();
		// The success is still counted, but with no total there is nothing to divide by.
		if (this.total == 0)
		{
			return;
		}
		// For example, with offset 20, range 60, total 200 and 50 completed, the result is 20 +
		// 50*60/200 = 35.
		int num = this.offset + (int)((double)completed * (double)this.range / (double)this.total);
		if (num == this.lastPercent)
		{
			return;
		}
		this.lastPercent = num;
		this.RaiseProgress(num);
		this.LogEvent(ProfileHolder.DecodeString("", 9), completed);
	}

	public void LogAttempt(int percent)
	{
		// The timer is stopped first so a later estimate tick cannot overwrite the explicit
		// percentage.
		this.StopTimer();
		this.RaiseProgress(percent);
	}

	public void LogEvent(string message, object data)
	{
		this.RaiseRecord(RecordKind.Option4, message, data);
	}

	public void LogObject(string message, object data)
	{
		this.RaiseRecord(RecordKind.Option3, message, data);
	}

	private void StopTimer()
	{
		bool flag = this.timer != null;
		if (flag)
		{
			this.timer.Dispose();
			this.timer = null;
		}
	}

	private void RaiseProgress(int percent)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(RecordKind.Option1, percent, this.Tasks.GetLabel(), null, null));
		}
	}

	private void RaiseMessage(string message)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(RecordKind.Option5, 0, message, null, null));
		}
	}

	private void RaiseRecord(RecordKind kind, string message, object data)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(kind, message, data));
		}
	}

	public bool IsRunning
	{
		get
		{
			return this.doneEvent.WaitOne(0);
		}
	}

	public WaitHandle WaitHandle
	{
		get
		{
			return this.doneEvent;
		}
	}

	public bool IsDone(int millisecondsTimeout)
	{
		// A zero or negative timeout polls the event without blocking.
		return (millisecondsTimeout > 0) ? this.doneEvent.WaitOne(millisecondsTimeout) : this.IsRunning;
	}

	public void LogException(Exception exception)
	{
		this.Logger.LogError(this.JobLabel, exception, Array.Empty<object>());
		this.statusAccumulator.FailureOccurred();
	}

	public void LogError2(string message, Exception exception)
	{
		this.Logger.LogError(message, exception, Array.Empty<object>());
		this.statusAccumulator.FailureOccurred();
	}

	private string JobLabel
	{
		get
		{
			return ProfileHolder.DecodeString("", 13) + this.Tasks.GetLabel() + ProfileHolder.DecodeString("", 13);
		}
	}

	public void LogInfo2(string message)
	{
		int num = 5;
		this.Logger.LogMessage(ProfileHolder.DecodeString("", num), new object[]
		{
			this.JobLabel,
			message
		});
	}

	public void AppendNote(string A_0, string A_1)
	{
	}

	public TaskStatus GetStatus()
	{
		// Running is reported while doneEvent is signalled; otherwise the accumulated success or
		// failure status is used.
		return this.IsRunning ? TaskStatus.Running : this.statusAccumulator.Status;
	}

	public void Dispose()
	{
		// The event is captured before the field is cleared, so the finally block still disposes
		// it if handler removal throws. After this, members that read doneEvent cannot be used.
		ManualResetEvent manualResetEvent = this.doneEvent;
		try
		{
			// An equal delegate, with the same target and method as the one added in AttachSource,
			// identifies the handler to remove.
			this.Tasks.RemoveProgressHandler(new EventHandler<JobEventArgs>(this.OnJobEvent));
			this.doneEvent = null;
			this.StopTimer();
		}
		finally
		{
			if (manualResetEvent != null)
			{
				manualResetEvent.Dispose();
			}
		}
	}

	private readonly TaskStatusAccumulator statusAccumulator = new TaskStatusAccumulator();

	private int range = 100;

	private ManualResetEvent doneEvent = new ManualResetEvent(false);

	private int durationMs;

	private Timer timer;

	private DateTime startTime;

	private int lastPercent;

	private int total;

	private int offset;

	private BackgroundJob tasks;
}
