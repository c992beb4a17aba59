using System;
using System.Threading;

namespace EvidenceCenter.Launcher.Helpers
{
	/// <summary>
	/// Used as worker thread with timer functions.
	/// Executes given action every N milliseconds until it is disposed
	///
	/// If action crashes, thread crashes. Please handle all exceptions in action.
	/// </summary>
	public class ManualThreadTimer : IDisposable
	{
		private ManualResetEvent periodActionEvent = new ManualResetEvent(false);

		protected readonly Action<object> action;
		protected readonly object state;
		private int period;

		protected bool timeToDispose = false;

        protected Thread workerThread;

		public ManualThreadTimer(string threadName, Action<object> action, object state, int period)
		{
			this.action = action;
			this.state = state;
			this.period = period;

			StartThread(threadName, Waiter);
		}

		private void StartThread(string threadName, Action work)
		{
			// EDT cannot send or post to ManualThreadTimer messages, or it will deadlock.
			workerThread = new Thread(() => work())
			{
				IsBackground = true,
				CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
				CurrentCulture = Thread.CurrentThread.CurrentCulture,
				Name = threadName
			};

			workerThread.Start();
		}

		protected virtual void ExecuteTimerAction()
		{
            if (timeToDispose)
            {
                return;
            }

			action(state);
		}

		/// <summary>
		/// Waiter function for time period. Runs action every period until
		/// the timer is disposed.
		/// </summary>
		private void Waiter()
		{
			using (periodActionEvent)
			{
				// The action runs once straight away, before the first wait.
				ExecuteTimerAction();

				while (!timeToDispose)
				{
					// If event is set by Change or Dispose, restart waiting; otherwise run action
					if (periodActionEvent.WaitOne(period))
					{
						periodActionEvent.Reset();
					}
					else
					{
						ExecuteTimerAction();
					}
				}
			}

			// A null event tells Change that the worker has ended.
			periodActionEvent = null;
		}

		/// <summary>
		/// Changes waiting period and restarts waiting with the new period.
		/// </summary>
		/// <param name="period"></param>
		public void Change(int period)
		{
			if (periodActionEvent == null)
			{
				return;
			}
			if (timeToDispose)
			{
				return;
			}

			this.period = period;

			// Wakes the waiter so the new period takes effect at once instead of after the old
			// wait.
			periodActionEvent.Set();
		}

		/// <summary>
		/// Marks timer for disposal and forces the exit of timer action loop
		/// </summary>
		public virtual void Dispose()
		{
			timeToDispose = true;
			// A period of 0 makes any wait that follows return at once, so the loop sees the flag
			// without delay.
			period = 0;
			periodActionEvent?.Set();
		}
	}
}
