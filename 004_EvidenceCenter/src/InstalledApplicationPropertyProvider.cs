/*
 * Turns an installed-application item key into searchable properties: the time, name, title,
 * account and version. Each property comes with its declared type and its value boxed as object.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class InstalledApplicationPropertyProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(
    IProfileItemKeyAbstraction itemKey)
  {
    IInstalledApplication application = itemKey as IInstalledApplication;
    // A key of any other kind yields an empty sequence.
    if (application == null)
      yield break;
    // The time is declared as DateTime here, not DateTime? as in the geofence and geolocation
    // providers.
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof (DateTime), application.TimeUtc);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.InstalledAppName, typeof (string), application.Name);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Title, typeof (string), application.Title);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Account, typeof (string), application.Account);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Version, typeof (string), application.Version);
  }
}
