/*
 * Turns a geofence item key into searchable properties. Each tuple pairs a search property with
 * the declared type of its value and the value itself, boxed as object.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class GeoFencePropertyProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(
    IProfileItemKeyAbstraction itemKey)
  {
    IGeoFence geoFence = itemKey as IGeoFence;
    // A key of any other kind yields an empty sequence. Because this is an iterator, the check
    // runs on first enumeration, not when GetItems is called.
    if (geoFence == null)
      yield break;
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ApplicationName, typeof (string), geoFence.ApplicationName);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Distance, typeof (double), geoFence.Distance);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof (DateTime?), geoFence.CreationTimeUtc);
  }
}
