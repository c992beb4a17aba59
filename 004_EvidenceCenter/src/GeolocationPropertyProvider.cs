/*
 * Turns a geolocation item key into five searchable properties: the time, the place name and three
 * coordinates. Each is given with its declared type and its boxed value, in this fixed order.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;

internal sealed class GeolocationPropertyProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(
    IProfileItemKeyAbstraction itemKey)
  {
    IGeolocationData geolocation = itemKey as IGeolocationData;
    // A key that is not geolocation data yields nothing.
    if (geolocation == null)
      yield break;
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof (DateTime?), geolocation.LastTimeUtc);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PlaceName, typeof (string), geolocation.Description);
    // The coordinates are declared as double?, so a null third item in these tuples still matches
    // its declared type.
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Latitude, typeof (double?), geolocation.Latitude);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Longitude, typeof (double?), geolocation.Longitude);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Altitude, typeof (double?), geolocation.Altitude);
  }
}
