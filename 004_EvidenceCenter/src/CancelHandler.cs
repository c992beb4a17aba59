/*
 * Both cancellation interfaces are satisfied with no-op members; requesting cancellation returns
 * null.
 */
using System;
using System.Threading;

public sealed class CancelHandler : ICancelableTask, ICancellable
{
	[NonSerialized]
	internal string cancelKey;

	public ManualResetEvent RequestCancel()
	{
		return null;
	}

	public void ProcessCancel()
	{
	}

	public CancelHandler()
	{
	}
}
