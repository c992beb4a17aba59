/*
 * Keeps a collection behind a reader-writer lock. Fill and Clear change it under the write lock.
 * Replace swaps in a given or freshly made collection and returns the old one. Subclasses decide
 * how items are added through AddAll.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal abstract class SynchronizedCache<TItem, TCollection> where TCollection : class, ICollection<TItem>, new()
{
	protected abstract void AddAll(TCollection bstrCollection, IEnumerable<TItem> bstrItems);

	protected SynchronizedCache(Func<TCollection> bstrCollectionFactory = null)
	{
		// The factory is kept so Replace can build an empty collection later.
		this.factory = bstrCollectionFactory ?? (() => new TCollection());
		this.items = this.factory();
	}

	public int Count()
	{
		// Reads without taking the lock; subclasses can change the counting through CountOf.
		return this.CountOf(this.items);
	}

	protected virtual int CountOf(TCollection bstrCollection)
	{
		return bstrCollection.Count;
	}

	public void Fill(IEnumerable<TItem> bstrItems)
	{
		using (LockExtensions.WriteLock(this.sync))
		{
			this.AddAll(this.items, bstrItems);
		}
	}

	public void Clear()
	{
		using (LockExtensions.WriteLock(this.sync))
		{
			this.items.Clear();
		}
	}

	public TCollection Replace(TCollection bstrCollection = null)
	{
		if (bstrCollection == null)
		{
			bstrCollection = this.factory();
		}
		using (LockExtensions.WriteLock(this.sync))
		{
			// The returned collection is no longer held by the cache, so the caller owns it.
			return Interlocked.Exchange<TCollection>(ref this.items, bstrCollection);
		}
	}

	private TCollection items;

	private readonly Func<TCollection> factory;

	private readonly ReaderWriterLockSlim sync = new ReaderWriterLockSlim();
}
