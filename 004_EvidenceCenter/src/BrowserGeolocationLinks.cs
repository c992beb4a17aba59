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
	/// Lazily pairs each item with the location found in its address; items with no location are
	/// skipped, so an empty input or no matches yields nothing.
	/// </summary>
	public static IEnumerable<Tuple<T, GeolocationData>> PairFavoritesWithGeolocation<T>(BrowserProfile A_0, IEnumerable<T> A_1) where T : UrlBase<T>, new()
	{
		foreach (T a1 in A_1)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromUrl(A_0, a1);
			if (a2 != null)
			{
				yield return new Tuple<T, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<TypedUrl, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile A_0, IEnumerable<TypedUrl> A_1)
	{
		foreach (TypedUrl a1 in A_1)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromTypedUrl(A_0, a1);
			if (a2 != null)
			{
				yield return new Tuple<TypedUrl, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<Favorite, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile A_0, IEnumerable<Favorite> A_1)
	{
		foreach (Favorite a1 in A_1)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromFavorite(A_0, a1);
			if (a2 != null)
			{
				yield return new Tuple<Favorite, GeolocationData>(a1, a2);
			}
		}
	}

	public static IEnumerable<Tuple<TopSite, GeolocationData>> PairFavoritesWithGeolocation(BrowserProfile A_0, IEnumerable<TopSite> A_1)
	{
		foreach (TopSite a1 in A_1)
		{
			GeolocationData a2 = GeolocationExtractor.GetLocationFromTopSite(A_0, a1);
			if (a2 != null)
			{
				yield return new Tuple<TopSite, GeolocationData>(a1, a2);
			}
		}
	}

	/// <summary>
	/// Stamps the location with the profile's disk id and the source item's id, builds its artifact
	/// path, then inserts it and saves its artifact entry, all inside the caller's transaction. The
	/// item must already carry its database id, since ForeignId copies it.
	/// </summary>
	private static GeolocationData SaveGeolocation<T>(IProfile A_0, IDatabaseSession A_1, System.Data.IDbTransaction A_2, T A_3, GeolocationData A_4) where T : class, IArtifactRecord2, IDbRecord
	{
		((ProfileRecord2<GeolocationData>)A_4).SetProfileId(A_0.Id);
		A_4.ForeignId = A_3.Id;
		A_4.NotStoredArtifactPath = ArtifactFactory.CreateFromGeolocation(A_3.NotStoredArtifactPath, A_4);
		A_1.ModelHelper.InsertEnumerableInTransaction(A_2, new GeolocationData[1] { A_4 });
		ArtifactEntry.SaveItem(A_1, A_2, A_4);
		return A_4;
	}

	internal static IList<GeolocationData> SaveGeolocatedItems<T>(IProfile A_0, IDatabaseSession A_1, System.Data.IDbTransaction A_2, IEnumerable<Tuple<T, GeolocationData>> A_3) where T : class, GeoFenceRecord, IArtifactRecord2, IDbRecord
	{
		// Holds only the saved locations, in input order.
		IList<GeolocationData> list = new List<GeolocationData>();
		foreach (Tuple<T, GeolocationData> item in A_3)
		{
			GeolocationData item2 = item.Item2;
			T item3 = item.Item1;
			// The location is saved first so its Id exists before the item is pointed at it.
			SaveGeolocation(A_0, A_1, A_2, item3, item2);
			item3.GeolocationDataId = item2.Id;
			// Only the GeolocationDataId column of the item row is updated, inside the same
			// transaction.
			A_1.ModelHelper.InsertFieldValues(A_2, item3, new string[1] { "GeolocationDataId" }, new object[1] { item2.Id });
			list.Add(item2);
		}
		return list;
	}

	/// <summary>
	/// Same as SaveGeolocatedItems but leaves the source items untouched: the link exists only
	/// through each location's ForeignId.
	/// </summary>
	internal static IList<GeolocationData> SaveAllGeolocatedItems<T>(IProfile A_0, IDatabaseSession A_1, System.Data.IDbTransaction A_2, IEnumerable<Tuple<T, GeolocationData>> A_3) where T : class, IArtifactRecord2, IDbRecord
	{
		IList<GeolocationData> list = new List<GeolocationData>();
		foreach (Tuple<T, GeolocationData> item in A_3)
		{
			list.Add(SaveGeolocation(A_0, A_1, A_2, item.Item1, item.Item2));
		}
		return list;
	}
}
