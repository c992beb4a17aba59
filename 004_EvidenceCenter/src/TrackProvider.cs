/*
 * Turns a track key into three string-typed search entries, in this order: starting address, final
 * address and description.
 */
using EvidenceCenter;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;

#nullable disable
internal sealed class TrackProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
  {
    // The iterator body runs on first enumeration, so this cast and the property reads happen
    // then, not when GetItems is called.
    ITrack track = key as ITrack;
    if (track == null)
      yield break;
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.StartingAddress, typeof (string), (object) track.StartingAddress);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FinalAddress, typeof (string), (object) track.FinalAddress);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Description, typeof (string), (object) track.Description);
  }
}
