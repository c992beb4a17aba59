using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a browser cookie. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceIota : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ICookie cookie = key as ICookie;
		if (cookie == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), cookie.CreationDateUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Host, typeof(string), cookie.Host);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CookieKey, typeof(string), cookie.CookieKey);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Value, typeof(string), cookie.Value);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UserName, typeof(string), cookie.UserName);
	}
}
