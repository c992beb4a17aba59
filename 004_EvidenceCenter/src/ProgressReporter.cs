using System;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public class ProgressReporter : ILogSource, IDisposable
{
	public event EventHandler<ItemEventArgs> ProgressChanged;

	public void AttachSource(BackgroundJob A_0)
	{
		this.Tasks = A_0;
		this.Tasks.AddProgressHandler(new EventHandler<JobEventArgs>(this.OnJobEvent));
	}

	private void OnJobEvent(object A_0, JobEventArgs A_1)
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

	public void LogInfo(string A_0)
	{
		this.RaiseMessage(A_0);
	}

	public void LogCount(int A_0)
	{
		if (this.timer != null)
		{
			return;
		}
		this.durationMs = A_0 * 1000;
		this.startTime = DateTime.Now;
		this.timer = new Timer(new TimerCallback(this.OnTimer), null, 500, 500);
	}

	private void OnTimer(object A_0)
	{
		SafeInvoker.RunFiltered(new Action(this.UpdateEstimate), ex => true, null);
	}

	private void UpdateEstimate()
	{
		double totalMilliseconds = (DateTime.Now - this.startTime).TotalMilliseconds;
		int num = (int)(Math.Min(1.0, totalMilliseconds / (double)this.durationMs) * 90.0);
		if (num != this.lastPercent)
		{
			this.lastPercent = num;
			this.RaiseProgress(num);
		}
	}

	public void LogProgress(int A_0, int A_1, int A_2)
	{
		bool flag = this.timer != null;
		if (flag)
		{
			this.StopTimer();
		}
		this.total = A_2;
		this.offset = A_0;
		this.range = A_1;
	}

	public void LogWarning(int A_0)
	{
		this.LogProgress(0, 100, A_0);
	}

	public void LogStep(int A_0)
	{
		this.statusAccumulator.SuccessItem();
		if (this.total == 0)
		{
			return;
		}
		int num = this.offset + (int)((double)A_0 * (double)this.range / (double)this.total);
		if (num == this.lastPercent)
		{
			return;
		}
		this.lastPercent = num;
		this.RaiseProgress(num);
		this.LogEvent(ProfileHolder.DecodeString("", 9), A_0);
	}

	public void LogAttempt(int A_0)
	{
		this.StopTimer();
		this.RaiseProgress(A_0);
	}

	public void LogEvent(string A_0, object A_1)
	{
		this.RaiseRecord(RecordKind.Option4, A_0, A_1);
	}

	public void LogObject(string A_0, object A_1)
	{
		this.RaiseRecord(RecordKind.Option3, A_0, A_1);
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

	private void RaiseProgress(int A_0)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(RecordKind.Option1, A_0, this.Tasks.GetLabel(), null, null));
		}
	}

	private void RaiseMessage(string A_0)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(RecordKind.Option5, 0, A_0, null, null));
		}
	}

	private void RaiseRecord(RecordKind A_0, string A_1, object A_2)
	{
		EventHandler<ItemEventArgs> handler = this.ProgressChanged;
		if (handler != null)
		{
			handler(this, new ItemEventArgs(A_0, A_1, A_2));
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

	public bool IsDone(int A_0)
	{
		return (A_0 > 0) ? this.doneEvent.WaitOne(A_0) : this.IsRunning;
	}

	public void LogException(Exception A_0)
	{
		this.Logger.LogError(this.JobLabel, A_0, Array.Empty<object>());
		this.statusAccumulator.FailureOccurred();
	}

	public void LogError2(string A_0, Exception A_1)
	{
		this.Logger.LogError(A_0, A_1, Array.Empty<object>());
		this.statusAccumulator.FailureOccurred();
	}

	private string JobLabel
	{
		get
		{
			return ProfileHolder.DecodeString("", 13) + this.Tasks.GetLabel() + ProfileHolder.DecodeString("", 13);
		}
	}

	public void LogInfo2(string A_0)
	{
		int num = 5;
		this.Logger.LogMessage(ProfileHolder.DecodeString("", num), new object[]
		{
			this.JobLabel,
			A_0
		});
	}

	public void AppendNote(string A_0, string A_1)
	{
	}

	public TaskStatus GetStatus()
	{
		return this.IsRunning ? TaskStatus.Running : this.statusAccumulator.Status;
	}

	public void Dispose()
	{
		ManualResetEvent manualResetEvent = this.doneEvent;
		try
		{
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
