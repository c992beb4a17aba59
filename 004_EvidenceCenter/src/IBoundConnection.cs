/*
 * Database connection that is tied to a key by calling Attach.
 */
using System;

public interface IBoundConnection<TKey> : IDatabaseConnection, IDisposable
	where TKey : IKeyAbstraction
{
	void Attach(TKey key);
}
