/*
 * Disposable record-set store keyed by cache key that maps keys and pages through names or keys by
 * start and length.
 */
using System;
using System.Collections.Generic;

public interface IRecordStore : IDisposable
{
	bool IsOpen { get; }
	IRecordSet GetRecordSet(CacheKey key);
	bool Contains(CacheKey key);
	CacheKey LocateKey(IKeyAbstraction key);
	IEnumerable<string> ListNames(int startIndex, int length);
	IEnumerable<IKeyAbstraction> ListKeys(int startIndex, int length);
}
