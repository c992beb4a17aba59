/*
 * Turns a profile item key into a lazy sequence of search-property tuples, each pairing a
 * SearchProperty with the declared type of its value and the value boxed as object. Only an
 * IActivityCache key is read; any other key, or null, gives an empty sequence. Because GetItems is
 * an iterator, the cast and property reads run only when the result is enumerated, and again on
 * every enumeration.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class ActivityCacheFieldSource : IProfileItemProvider
{
   public IEnumerable<Tuple<SearchProperty, Type, Object>> GetItems(IProfileItemKeyAbstraction key)
   {
      IActivityCache activityCache = key as IActivityCache;
      // The as cast yields null for both a null key and a key of another type, so yield break ends
      // the sequence with no items instead of throwing.
      if (activityCache == null)
         yield break;
      // The second item states the field's type explicitly, so a consumer knows whether a String
      // or a DateTime is expected even when the boxed value is null.
      yield return Tuple.Create(SearchProperty.ActivityId, typeof(String), activityCache.AppActivityId as object);
      yield return Tuple.Create(SearchProperty.Platform, typeof(String), activityCache.Platform as object);
      yield return Tuple.Create(SearchProperty.PackageName, typeof(String), activityCache.PackageName as object);
      yield return Tuple.Create(SearchProperty.PackageExpirationTimeUtc, typeof(DateTime), activityCache.PackageExpirationTimeUtc as object);
      yield return Tuple.Create(SearchProperty.AppId, typeof(String), activityCache.AppId as object);
      yield return Tuple.Create(SearchProperty.PackageHash, typeof(String), activityCache.PackageHash as object);
      yield return Tuple.Create(SearchProperty.AppActivityId, typeof(String), activityCache.AppActivityId as object);
      yield return Tuple.Create(SearchProperty.LastModifiedTimeUtc, typeof(DateTime), activityCache.LastModifiedTimeUtc as object);
      yield return Tuple.Create(SearchProperty.ExpirationTimeUtc, typeof(DateTime), activityCache.ExpirationTimeUtc as object);
      yield return Tuple.Create(SearchProperty.PlatformDeviceId, typeof(String), activityCache.PlatformDeviceId as object);
      yield return Tuple.Create(SearchProperty.CreateInCloudUtc, typeof(DateTime), activityCache.CreateInCloudUtc as object);
      yield return Tuple.Create(SearchProperty.StartTimeUtc, typeof(DateTime), activityCache.StartTimeUtc as object);
      yield return Tuple.Create(SearchProperty.EndTimeUtc, typeof(DateTime), activityCache.EndTimeUtc as object);
      yield return Tuple.Create(SearchProperty.LastModifiedOnClientUtc, typeof(DateTime), activityCache.LastModifiedOnClientUtc as object);
   }
}
