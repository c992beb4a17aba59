/*
 * Turns a top-site key into search entries, each pairing a SearchProperty with the declared type
 * string and a value read from the key.
 */
using EvidenceCenter;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;

#nullable disable
internal sealed class TopSiteProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
  {
    ITopSite topSite = key as ITopSite;
    // Any other key type yields an empty sequence rather than throwing.
    if (topSite == null)
      yield break;
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Link, typeof (string), (object) topSite.Url);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PageName, typeof (string), (object) topSite.Title);
  }
}
