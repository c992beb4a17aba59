/*
 * Exposes a session's referrer as one string-typed search item for profile lookup.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class SessionReferrerSource : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		// Keys of any other kind give an empty sequence, not an error.
		ISession session = key as ISession;
		if (session != null)
		{
			yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Referrer, typeof(string), session.Referrer);
		}
	}
}
