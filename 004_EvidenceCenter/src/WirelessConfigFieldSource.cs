/*
 * Yields the name, security type, PSM, BSSID and last-connected time of a wireless configuration
 * key as search-property tuples, lazily and in that fixed order. Any key that is not an
 * IWirelessConfiguration gives nothing.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.SystemConfiguration;

internal sealed class WirelessConfigFieldSource : IProfileItemProvider
{
   public IEnumerable<Tuple<SearchProperty, Type, Object>> GetItems(IProfileItemKeyAbstraction key)
   {
      IWirelessConfiguration wirelessConfiguration = key as IWirelessConfiguration;
      // A null key or one of another type ends enumeration at once, so callers get an empty
      // sequence, not an exception.
      if (wirelessConfiguration == null)
         yield break;
      yield return Tuple.Create(SearchProperty.Name, typeof(String), wirelessConfiguration.Name as object);
      yield return Tuple.Create(SearchProperty.SecurityType, typeof(String), wirelessConfiguration.SecurityType as object);
      yield return Tuple.Create(SearchProperty.PSM, typeof(String), wirelessConfiguration.Psm as object);
      yield return Tuple.Create(SearchProperty.BSSID, typeof(String), wirelessConfiguration.Bssid as object);
      yield return Tuple.Create(SearchProperty.LastConnected, typeof(DateTime), wirelessConfiguration.LastConnected as object);
   }
}
