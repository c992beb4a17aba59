/*
 * Holds a suspended flag that BeginSuspend sets to true until the returned token is disposed. On
 * dispose the flag returns to its earlier value if the scope was built with restorePreviousState,
 * otherwise to false.
 */
using System;

public class UpdateScope
{
	private class SuspendToken : IDisposable
	{
		private readonly Action<bool> setSuspended;

		private readonly bool previousState;

		public SuspendToken(Action<bool> setter, Func<bool> getter)
		{
			setSuspended = setter;
			// Without a getter the token always restores false, so an inner dispose also ends an
			// outer suspension.
			previousState = ((getter != null) ? getter() : false);
			setSuspended(true);
		}

		public void Dispose()
		{
			setSuspended(previousState);
		}
	}

	private readonly bool restorePrevious;

	private bool suspended;

	public UpdateScope(bool restorePreviousState = false)
	{
		restorePrevious = restorePreviousState;
	}

	public IDisposable BeginSuspend()
	{
		return new SuspendToken(SetSuspended, restorePrevious ? new Func<bool>(IsSuspended) : null);
	}

	public static bool GetSuspended(UpdateScope scope)
	{
		return scope.suspended;
	}

	public void RunSuspended(Action action)
	{
		// Disposal resets the flag even if the action throws.
		using (BeginSuspend())
		{
			action();
		}
	}

	private void SetSuspended(bool value)
	{
		suspended = value;
	}

	private bool IsSuspended()
	{
		return suspended;
	}
}
