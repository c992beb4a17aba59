/*
 * Turns a profile key that is an IP2PArtifact into a lazy sequence of triples: search property,
 * declared value type and value, one per artifact field. Any other key gives an empty sequence.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class ArtifactFieldSource : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		// The as-cast gives null rather than throwing, so null keys and non-artifact keys both end
		// the sequence empty. Being an iterator, this check runs at the first MoveNext, not at the
		// call.
		IP2PArtifact artifact = key as IP2PArtifact;
		if (artifact == null)
		{
			yield break;
		}
		// Creation time is declared as nullable DateTime, so the value may be null.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), artifact.CreateTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Title, typeof(string), artifact.Title);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CreateBy, typeof(string), artifact.CreateBy);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Tracker, typeof(string), artifact.Tracker);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Hash, typeof(string), artifact.Hash);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Type, typeof(string), artifact.Type);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), artifact.Files);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Link, typeof(string), artifact.Links);
	}
}
