/*
 * Extends a cancelable worker with liveness, disposal status and a settable Logger.
 */
using System;

public interface IWorkerSession : IWorkerBase, CancelToken, Cancelable, IDisposable
{
	bool IsAlive { get; }
	ChildProcessClient Logger { get; set; }

	bool IsDisposed { get; }
}
