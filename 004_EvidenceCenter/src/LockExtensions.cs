/*
 * Wraps ReaderWriterLockSlim read and write locks in disposable structs, so a using block enters
 * the lock when the scope is created and exits it on Dispose.
 */
using System;
using System.Threading;

public static class LockExtensions
{
	public static LockExtensions.ReadLockScope ReadLock(this ReaderWriterLockSlim bstrLock)
	{
		return new LockExtensions.ReadLockScope(bstrLock);
	}

	public static LockExtensions.WriteLockScope WriteLock(this ReaderWriterLockSlim bstrLock)
	{
		return new LockExtensions.WriteLockScope(bstrLock);
	}

	public struct ReadLockScope : IDisposable
	{
		public ReadLockScope(ReaderWriterLockSlim bstrLock)
		{
			// The lock is entered before the field is set; if entering throws, no scope exists and
			// nothing is exited.
			bstrLock.EnterReadLock();
			this.lockObject = bstrLock;
		}

		public void Dispose()
		{
			this.lockObject.ExitReadLock();
		}

		private readonly ReaderWriterLockSlim lockObject;
	}

	public struct WriteLockScope : IDisposable
	{
		public WriteLockScope(ReaderWriterLockSlim bstrLock)
		{
			bstrLock.EnterWriteLock();
			this.lockObject = bstrLock;
		}

		/// <summary>
		/// Must run on the thread that entered the lock, once per scope.
		/// </summary>
		public void Dispose()
		{
			this.lockObject.ExitWriteLock();
		}

		private readonly ReaderWriterLockSlim lockObject;
	}
}
