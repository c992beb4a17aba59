/*
 * Pairs browser records (generic URL items, typed URLs, favorites, top sites) with the location
 * the geolocation extractor finds for each, and saves those pairs inside a transaction the caller
 * supplies. The pairing methods are lazy iterators, so extraction runs only when the save methods
 * enumerate them. Each save stamps the location with the profile id and its record's id, derives
 * its artifact path from the record's path, inserts it and adds an artifact entry.
 * SaveGeolocatedItems also writes the new location id back onto the record.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.DataModel.Browser;
using EvidenceCenter.DataModel.Browsers;
using EvidenceCenter.DataModel.Geolocation;

public static class BrowserGeolocationLinks
{
	/// <summary>
	/// Calls with IEnumerable&lt;TypedUrl&gt;, &lt;Favorite&gt; or &lt;TopSite&gt; bind to the
	/// non-generic overloads below, because C# prefers a non-generic overload when both fit equally
	/// well; other UrlBase types use GetLocationFromUrl.
	/// </summary>
	public static IEnumerable<Tuple<T, GeolocationData>> PairFavoritesWithGeolocation<T>(BrowserProfile profile, IEnumerable<T> items) where T : UrlBase<T>, new()
	{
		foreach (T a1 in items)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromUrl(profile, a1);
			// A null result means the item has no location, so it is skipped and the output can be
			// shorter than the input.
			if (a2 != null)
			{
				yield return new Tuple<T, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<TypedUrl, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile profile, IEnumerable<TypedUrl> items)
	{
		foreach (TypedUrl a1 in items)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromTypedUrl(profile, a1);
			if (a2 != null)
			{
				yield return new Tuple<TypedUrl, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<Favorite, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile profile, IEnumerable<Favorite> items)
	{
		foreach (Favorite a1 in items)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromFavorite(profile, a1);
			if (a2 != null)
			{
				yield return new Tuple<Favorite, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<TopSite, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile profile, IEnumerable<TopSite> items)
	{
		foreach (TopSite a1 in items)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromTopSite(profile, a1);
			if (a2 != null)
			{
				yield return new Tuple<TopSite, GeolocationData>(a1, a2);
			}
		}
	}

	private static GeolocationData SaveGeolocation<T>(IProfile profile, IDatabaseSession session, System.Data.IDbTransaction transaction, T item, GeolocationData location) where T : class, IArtifactRecord2, IDbRecord
	{
		((ProfileRecord2<GeolocationData>)location).SetProfileId(profile.Id);
		// Links the location to its owning record through the record's Id.
		location.ForeignId = item.Id;
		location.NotStoredArtifactPath = ArtifactFactory.CreateFromGeolocation(item.NotStoredArtifactPath, location);
		// Inserted one at a time; SaveGeolocatedItems reads location.Id after this call to link
		// the record back.
		session.ModelHelper.InsertEnumerableInTransaction(transaction, new GeolocationData[1] { location });
		ArtifactEntry.SaveItem(session, transaction, location);
		return location;
	}

	internal static IList<GeolocationData> SaveGeolocatedItems<T>(IProfile profile, IDatabaseSession session, System.Data.IDbTransaction transaction, IEnumerable<Tuple<T, GeolocationData>> pairs) where T : class, GeoFenceRecord, IArtifactRecord2, IDbRecord
	{
		IList<GeolocationData> list = new List<GeolocationData>();
		foreach (Tuple<T, GeolocationData> item in pairs)
		{
			GeolocationData item2 = item.Item2;
			T item3 = item.Item1;
			SaveGeolocation(profile, session, transaction, item3, item2);
			item3.GeolocationDataId = item2.Id;
			// Updates only the GeolocationDataId column of the stored record; the line above keeps
			// the in-memory object in step.
			session.ModelHelper.InsertFieldValues(transaction, item3, new string[1] { "GeolocationDataId" }, new object[1] { item2.Id });
			list.Add(item2);
		}
		return list;
	}

	internal static IList<GeolocationData> SaveAllGeolocatedItems<T>(IProfile profile, IDatabaseSession session, System.Data.IDbTransaction transaction, IEnumerable<Tuple<T, GeolocationData>> pairs) where T : class, IArtifactRecord2, IDbRecord
	{
		IList<GeolocationData> list = new List<GeolocationData>();
		foreach (Tuple<T, GeolocationData> item in pairs)
		{
			// Unlike SaveGeolocatedItems, no back-link is written onto the record; the list keeps
			// the order of pairs.
			list.Add(SaveGeolocation(profile, session, transaction, item.Item1, item.Item2));
		}
		return list;
	}
}
