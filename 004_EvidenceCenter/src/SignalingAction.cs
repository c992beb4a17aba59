using System;
using System.Threading;

/// <summary>
/// Wraps an Action (or function delegate) in order
/// to capture the exception thrown by that process,
/// and to retrieve it by means of the Error method
/// </summary>
public sealed class SignalingAction : IDisposable
{
	readonly Action action;
	Exception error;

	public Exception Error ()
	{
		return error;
	}

	void SetError (Exception value)
	{
		error = value;
	}

	ManualResetEvent done = new ManualResetEvent (false);

	public SignalingAction (Action action)
	{
		this.action = action;
	}
	
	/// <summary>
	/// The action's exception is stored rather than rethrown, so callers must read Error after
	/// waiting.
	/// </summary>
	public void Run ()
	{
		try
		{
			action ();
		}
		catch (Exception ex)
		{
			SetError (ex);
		}
		finally
		{
			// Signals even on failure so waiters never block on a thrown action; skipped after
			// Dispose.
			if (done != null)
				done.Set ();
		}
	}
	
	/// <summary>
	/// A timeout of -1 waits indefinitely; returns false if the timeout elapses first.
	/// </summary>
	public bool Wait (int timeout = -1)
	{
		if (done == null)
			throw new ObjectDisposedException ("completedWaitHandle");
		
		return done.WaitOne (timeout);
	}
	
	public void Dispose ()
	{
		// The exchange makes Dispose idempotent and safe to call from several threads.
		var handle = Interlocked.Exchange (ref done, null);
		
		if (handle != null)
			handle.Dispose ();
	}
}
