/*
 * Gathers search evidence for a profile item key as (search property, value type, value) tuples.
 * File keys go through an ordered list of file providers, and only the first provider that yields
 * anything from GetItems is used. Other keys are passed to every profile provider in turn. Three
 * identity tuples for the key are always appended last, and both provider lists are built once in
 * the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

internal static class EvidenceProvider
{
	private static readonly IList<IFileItemProvider> fileProviders;

	private static readonly IList<IProfileItemProvider> profileProviders;

	private static IEnumerable<Tuple<SearchProperty, Type, object>> GetFileEvidence(IDbFile dbFile, IEnumerable<IArtifactMeta> artifacts = null)
	{
		foreach (IFileItemProvider provider in fileProviders)
		{
			// The flag skips providers whose GetItems is empty. If the first yields nothing and
			// the second yields two items, the output is those two plus the second's
			// GetItemsFromFile items, and the third is never asked.
			bool found = false;
			foreach (var item in provider.GetItems(dbFile))
			{
				found = true;
				yield return item;
			}
			if (found)
			{
				foreach (var item in provider.GetItemsFromFile(dbFile, artifacts))
				{
					yield return item;
				}
				// Stops here so that later providers cannot add evidence once one has matched.
				yield break;
			}
		}
	}

	private static IEnumerable<Tuple<SearchProperty, Type, object>> GetProviderEvidence(IProfileItemKeyAbstraction key)
	{
		// Each profile provider is asked, and their results are joined lazily in list order.
		return profileProviders.SelectMany(provider => provider.GetItems(key));
	}

	public static IEnumerable<Tuple<SearchProperty, Type, object>> GetEvidence(IProfileItemKeyAbstraction key, IEnumerable<IArtifactMeta> artifacts = null)
	{
		IEnumerable<Tuple<SearchProperty, Type, object>> items;
		if (key is IDbFile fileKey)
		{
			items = GetFileEvidence(fileKey, artifacts);
		}
		else
		{
			items = GetProviderEvidence(key);
		}
		// Nothing runs until the caller enumerates the result, and the key tuples always come
		// after the provider items.
		return Enumerable.Concat(items, GetKeyEvidence(key));
	}

	private static IEnumerable<Tuple<SearchProperty, Type, object>> GetKeyEvidence(IProfileItemKeyAbstraction key)
	{
		yield return Tuple.Create(SearchProperty.Id, typeof(int), (object)key.Id);
		// This cast needs the key to also implement IOrderedItem, or enumeration throws
		// InvalidCastException at this tuple.
		yield return Tuple.Create(SearchProperty.ProfileId, typeof(int), (object)((IOrderedItem)key).GetProfileId());
		yield return Tuple.Create(SearchProperty.KAT, typeof(int), (object)(int)key.KeyAbstractionType);
	}

	static EvidenceProvider()
	{
		// The order decides which provider wins for a file key.
		fileProviders = new IFileItemProvider[]
		{
			new DbFileEvidenceSourceAlpha(),
			new PrefetchFileFieldSource(),
			new FileFieldProvider()
		};

		profileProviders = new IProfileItemProvider[]
		{
			new BitcoinAddressItemProvider(),
			new KeyEvidenceSourceBeta(),
			new KeyEvidenceSourceGamma(),
			new KeyEvidenceSourceDelta(),
			new CallConnectionAttributes(),
			new CloudFileAttributes(),
			new ContactAttributes(),
			new KeyEvidenceSourceTheta(),
			new KeyEvidenceSourceIota(),
			new KeyEvidenceSourceKappa(),
			new ProfileItemSource(),
			new DownloadedFileProfileSource(),
			new EncryptedDocumentProfileSource(),
			new EventLogFieldSource(),
			new FavoriteFieldSource(),
			new KeyEvidenceSourcePi(),
			new GeolocationPropertyProvider(),
			new InstalledApplicationPropertyProvider(),
			new RegistryItemExtractor(),
			new ArtifactFieldSource(),
			new MailMessageExtractor(),
			new NetworkConnectionProfileItems(),
			new NoteEntryProfileItems(),
			new NotificationArtifactProfileItems(),
			new WirelessConfigFieldSource(),
			new VoiceMailItemSource(),
			new UrlItemSource(),
			new SessionReferrerSource(),
			new TypedUrlItemSource(),
			new TopSiteProvider(),
			new TaxiRideSource(),
			new PaymentFavoriteFieldSource(),
			new SmsEntrySource(),
			new ActivityCacheFieldSource(),
			new TrackProvider(),
			new TranslationProvider(),
			new KeyEvidenceSourceProfile(),
			new AutorunItemProvider(),
			new GeoFencePropertyProvider(),
			new DroneProfileSource()
		};
	}
}
