using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a browser cache entry. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceGamma : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ICacheItem cacheItem = key as ICacheItem;
		if (cacheItem == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), cacheItem.AccessedDateUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Link, typeof(string), cacheItem.Link);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CacheFilePath, typeof(string), cacheItem.CacheFilePath);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.HttpHeaders, typeof(string), cacheItem.HttpHeaders);
	}
}
