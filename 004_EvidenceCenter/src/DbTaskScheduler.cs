/*
 * Runs database actions on one dedicated background thread, keeping a separate queue for each
 * DbGroup value. Callers on other threads get a SignalingAction to wait on, and ExecuteAndWait
 * blocks until it finishes and rethrows any failure wrapped in an AggregateException. The worker
 * polls every 100 ms and passes each non-empty queue to sessionHost.Run with its group. Open must
 * run before queued work is processed. Dispose sets the stop signal and waits up to one second for
 * a final drain.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Database;

internal sealed class DbTaskScheduler : IDisposable
{
	private const int FinishWaitMilliseconds = 1000;

	private readonly IBasicLogger logger;

	private readonly string threadName;

	private readonly DbSessionHost sessionHost;

	private readonly Dictionary<DbGroup, ConcurrentQueue<Action>> queues;

	private ManualResetEvent stopSignal;

	private ManualResetEvent finishedSignal;

	public bool IsOpen()
	{
		return this.sessionHost.IsOpen();
	}

	public string ConnectionString()
	{
		return this.sessionHost.GetConnectionString();
	}

	public DbTaskScheduler(IBasicLogger logger)
	{
		this.logger = logger;
		this.queues = DbTaskScheduler.CreateQueues();
		this.sessionHost = new DbSessionHost(logger);
		// The GUID makes the name unique to this instance, so Dispatch can tell when it is running
		// on its own worker thread.
		this.threadName = string.Format("DB {0}", Guid.NewGuid());
	}

	public void Open(string connectionString)
	{
		this.stopSignal = new ManualResetEvent(false);
		this.finishedSignal = new ManualResetEvent(false);
		this.sessionHost.Open(connectionString);
		Thread thread = new Thread(new ThreadStart(this.WorkerThread));
		thread.Name = this.threadName;
		thread.IsBackground = true;
		thread.Start();
	}

	public void Enqueue2(Action action, DbGroup group)
	{
		this.sessionHost.Run(action, group);
	}

	public void ExecuteAndWait(Action action, DbGroup group)
	{
		using (SignalingAction signal = this.Dispatch(action, group))
		{
			if (signal != null)
			{
				signal.Wait(-1);
				Exception inner = signal.Error();
				if (inner != null)
				{
					throw new AggregateException("Exception during asynchronous DB operation", inner);
				}
			}
		}
	}

	public SignalingAction Dispatch(Action action, DbGroup group)
	{
		// On the worker thread, waiting for a queued action would block the only thread that
		// drains the queues. So the action goes straight to the session host and null is returned,
		// which makes ExecuteAndWait skip the wait.
		if (Thread.CurrentThread.Name != this.threadName)
		{
			return this.EnqueueSignaling(action, group);
		}
		this.Enqueue2(action, group);
		return null;
	}

	public void Dispose()
	{
		this.sessionHost.Dispose();
		// Setting the stop signal ends ProcessLoop. Clearing the field below also ends it, because
		// the loop rereads the field on each pass.
		ManualResetEvent stop = this.stopSignal;
		if (stop != null)
		{
			stop.Set();
		}
		ManualResetEvent oldStop = Interlocked.Exchange<ManualResetEvent>(ref this.stopSignal, null);
		if (oldStop != null)
		{
			oldStop.Dispose();
		}
		ManualResetEvent finished = this.finishedSignal;
		if (finished != null)
		{
			// This wait is bounded, so Dispose returns even if the worker never sets
			// finishedSignal.
			finished.WaitOne(FinishWaitMilliseconds);
		}
		Interlocked.Exchange<ManualResetEvent>(ref this.finishedSignal, null)?.Dispose();
	}

	private SignalingAction EnqueueSignaling(Action action, DbGroup group)
	{
		SignalingAction result = new SignalingAction(action);
		this.queues[group].Enqueue(new Action(result.Run));
		return result;
	}

	private void WorkerThread()
	{
		// After the loop stops, a second pass drains work queued before shutdown and then sets
		// finishedSignal for Dispose.
		ExceptionHelper.SafeLoggedHandler(this.logger, new Action(this.ProcessLoop), null, null, false);
		ExceptionHelper.SafeLoggedHandler(this.logger, new Action(this.DrainAndSignal), new Action(this.SignalFinished), null, false);
	}

	private void DrainQueuesSafely()
	{
		ExceptionHelper.SafeLoggedHandler(this.logger, new Action(this.DrainQueues), null, null, false);
	}

	private static Dictionary<DbGroup, ConcurrentQueue<Action>> CreateQueues()
	{
		// Every enum value gets a queue, so the queues[group] lookup in EnqueueSignaling finds any
		// defined group.
		return Enum.GetValues(typeof(DbGroup)).Cast<DbGroup>().ToDictionary((DbGroup group) => group, (DbGroup group) => new ConcurrentQueue<Action>());
	}

	private void ProcessLoop()
	{
		WaitHandle waitHandle;
		while ((waitHandle = this.stopSignal) != null && !waitHandle.WaitOne(100))
		{
			this.DrainQueuesSafely();
		}
	}

	private void DrainAndSignal()
	{
		this.DrainQueuesSafely();
		this.finishedSignal?.Set();
	}

	private void SignalFinished()
	{
		this.finishedSignal?.Set();
	}

	private void DrainQueues()
	{
		foreach (KeyValuePair<DbGroup, ConcurrentQueue<Action>> pair in this.queues)
		{
			ConcurrentQueue<Action> queue = pair.Value;
			if (!queue.IsEmpty)
			{
				// Each lambda captures its own queue and empties it. Every action runs inside its
				// own SafeLoggedHandler call.
				this.Enqueue2(delegate
				{
					Action action;
					while (queue.TryDequeue(out action))
					{
						ExceptionHelper.SafeLoggedHandler(this.logger, action, null, null, false);
					}
				}, pair.Key);
			}
		}
	}
}
