/*
 * Gathers batches of artifacts from callers into one store per category and writes them all to the
 * database together when the writer is disposed. Each public Save method hands its items to a
 * single store. Most Save methods first wrap the sequence so that each item is also queued into
 * the deleted-artifact store as the receiving store enumerates it. Dispose opens one transaction
 * and asks every store to persist itself, and skips the transaction only when no store reports
 * being ready. The static methods bypass the stores and write profile totals, picture detection
 * cleanup and disk offsets directly, each in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Base.RAM;
using EvidenceCenter.Base.SystemConfiguration;
using EvidenceCenter.DataModel.Browser;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.DataModel.Video.View;

/// <summary>
/// This class writes its stores only from Dispose, so an instance should be disposed, for example
/// through a using block, once all batches have been handed to it.
/// </summary>
public sealed class EvidenceWriter : IDisposable
{
	/// <summary>
	/// Captured once at construction, so every Persist call in Dispose uses this same session
	/// object, whereas the static methods read the Session property again on each use.
	/// </summary>
	private readonly IDatabaseSession session;
	private readonly BrowserArtifactOverview browserArtifacts;
	private readonly ConversationGrouper conversations;
	private readonly MailReport mails;
	private readonly EventLogEntryMap eventLogEntries;
	private readonly KeyTreeExporter registryKeys;
	private readonly VoiceMailArtifacts voiceMails;
	private readonly SmsEvidenceWriter smsEntries;
	private readonly ConnectionEvidenceExporter calls;
	private readonly NoteArtifactProvider notes;
	private readonly GeolocationSection geolocations;
	private readonly InstalledApplicationMap installedApplications;
	private readonly PaymentFavoriteSource paymentFavorites;
	private readonly CreditCardExporter creditCards;
	private readonly CalendarGeoExporter calendarEvents;
	private readonly ArtifactBuilder fileArtifacts;
	private readonly P2PArtifactSource p2pArtifacts;
	private readonly NetworkConnectionWriter networkConnections;
	private readonly CrossCaseAlertExporter crossCaseAlerts;
	private readonly ContactRecordSet contacts;
	private readonly ConversationThreadExporter conversationThreads;
	private readonly NotificationArtifactSource notifications;
	private readonly WirelessConfigurationExporter wirelessConfigurations;
	private readonly BitcoinAddressKeyProvider bitcoinAddresses;
	private readonly TaxiRideGeolocationSource taxiRides;
	private readonly BlockchainPaymentProvider blockchainPayments;
	private readonly DownloadedFileExporter downloadedFiles;
	private readonly ActivityCacheWriter activityCaches;
	private readonly HeartRateMap heartRates;
	private readonly SleepRecordSync sleepRecords;
	private readonly TrackOverviewBuilder tracks;
	private readonly ConnectionSyncTask remoteConnections;
	private readonly IncidentInvestigationCollector evidenceOfExecution;
	private readonly ScheduledTaskSync scheduledTasks;
	private readonly IncidentTallyRecorder incidentTally;
	private readonly WhitelistStatusWriter modifiedServices;
	private readonly WmiSubscriptionStore wmiSubscriptions;
	private readonly TranslationSource translations;
	private readonly PasswordKeyProvider passwords;
	private readonly AutorunApplicationKeyProvider autorunApplications;
	private readonly WebSessionSource webSessions;
	private readonly GeoFenceEntryMap geoFences;
	private readonly DllInfoSource dllInfos;
	private readonly FileScanSource fileScans;
	private readonly MalwareSource malware;
	private readonly ModulesSource modules;
	private readonly DroneInfoExporter droneInfos;
	/// <summary>
	/// Fed by most Save paths through the Track helpers and by SaveEachDbFile; it is last in the
	/// Dispose array, so within the shared transaction it persists after every other store.
	/// </summary>
	private readonly DeletedArtifactWriter deletedArtifacts;

	/// <summary>
	/// Calls AppServices.GetNetworkFilter on every access; nothing is cached here.
	/// </summary>
	private static IDatabaseSession Session
	{
		get { return AppServices.GetNetworkFilter(); }
	}

	/// <summary>
	/// Creates one empty store per category; the order here has no effect, because persist order
	/// comes from the array built in Dispose.
	/// </summary>
	public EvidenceWriter()
	{
		this.session = Session;
		this.browserArtifacts = new BrowserArtifactOverview();
		this.conversations = new ConversationGrouper();
		this.mails = new MailReport();
		this.eventLogEntries = new EventLogEntryMap();
		this.registryKeys = new KeyTreeExporter();
		this.voiceMails = new VoiceMailArtifacts();
		this.smsEntries = new SmsEvidenceWriter();
		this.calls = new ConnectionEvidenceExporter();
		this.notes = new NoteArtifactProvider();
		this.geolocations = new GeolocationSection();
		this.installedApplications = new InstalledApplicationMap();
		this.paymentFavorites = new PaymentFavoriteSource();
		this.creditCards = new CreditCardExporter();
		this.calendarEvents = new CalendarGeoExporter();
		this.fileArtifacts = new ArtifactBuilder();
		this.p2pArtifacts = new P2PArtifactSource();
		this.networkConnections = new NetworkConnectionWriter();
		this.crossCaseAlerts = new CrossCaseAlertExporter();
		this.contacts = new ContactRecordSet();
		this.conversationThreads = new ConversationThreadExporter();
		this.notifications = new NotificationArtifactSource();
		this.wirelessConfigurations = new WirelessConfigurationExporter();
		this.bitcoinAddresses = new BitcoinAddressKeyProvider();
		this.taxiRides = new TaxiRideGeolocationSource();
		this.blockchainPayments = new BlockchainPaymentProvider();
		this.downloadedFiles = new DownloadedFileExporter();
		this.activityCaches = new ActivityCacheWriter();
		this.heartRates = new HeartRateMap();
		this.sleepRecords = new SleepRecordSync();
		this.tracks = new TrackOverviewBuilder();
		this.remoteConnections = new ConnectionSyncTask();
		this.evidenceOfExecution = new IncidentInvestigationCollector();
		this.scheduledTasks = new ScheduledTaskSync();
		this.incidentTally = new IncidentTallyRecorder();
		this.modifiedServices = new WhitelistStatusWriter();
		this.wmiSubscriptions = new WmiSubscriptionStore();
		this.translations = new TranslationSource();
		this.passwords = new PasswordKeyProvider();
		this.autorunApplications = new AutorunApplicationKeyProvider();
		this.webSessions = new WebSessionSource();
		this.geoFences = new GeoFenceEntryMap();
		this.dllInfos = new DllInfoSource();
		this.fileScans = new FileScanSource();
		this.malware = new MalwareSource();
		this.modules = new ModulesSource();
		this.droneInfos = new DroneInfoExporter();
		this.deletedArtifacts = new DeletedArtifactWriter();
	}

	public void Dispose()
	{
		// Every field listed must convert to StoreBase for this initializer to compile; a store
		// field that is not listed here is never persisted by this method.
		StoreBase[] stores = new StoreBase[]
		{
			this.browserArtifacts,
			this.conversations,
			this.mails,
			this.eventLogEntries,
			this.registryKeys,
			this.voiceMails,
			this.smsEntries,
			this.calls,
			this.notes,
			this.geolocations,
			this.installedApplications,
			this.paymentFavorites,
			this.creditCards,
			this.calendarEvents,
			this.fileArtifacts,
			this.p2pArtifacts,
			this.networkConnections,
			this.crossCaseAlerts,
			this.contacts,
			this.conversationThreads,
			this.notifications,
			this.wirelessConfigurations,
			this.bitcoinAddresses,
			this.taxiRides,
			this.blockchainPayments,
			this.downloadedFiles,
			this.activityCaches,
			this.heartRates,
			this.sleepRecords,
			this.tracks,
			this.remoteConnections,
			this.evidenceOfExecution,
			this.scheduledTasks,
			this.incidentTally,
			this.modifiedServices,
			this.wmiSubscriptions,
			this.translations,
			this.passwords,
			this.autorunApplications,
			this.webSessions,
			this.geoFences,
			this.dllInfos,
			this.fileScans,
			this.malware,
			this.modules,
			this.droneInfos,
			this.deletedArtifacts
		};
		// All is true only when no store is ready, so a single ready store is enough to open the
		// transaction; the array is fixed and never empty.
		if (stores.All(store => !store.IsReady()))
		{
			return;
		}
		// Inside the transaction Persist is called on every store in array order, including stores
		// that reported not ready; an exception from any Persist leaves the delegate and affects
		// the whole batch.
		this.session.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			for (int i = 0; i < stores.Length; i++)
			{
				stores[i].Persist(this.session, transaction);
			}
		});
	}

	public void SaveCrossCaseAlerts(IEnumerable<ICrossCaseAlertIndexItem> items)
	{
		// The wrapped sequence is lazy, so each alert is queued into the deleted-artifact store
		// only when BuildAlertRows enumerates it.
		this.crossCaseAlerts.BuildAlertRows(this.TrackItems(items));
	}

	public void SaveContacts(IEnumerable<IContact> items)
	{
		this.contacts.BuildGroups(this.TrackItems(items));
	}

	public void SaveConversationThreads(IEnumerable<IConversationThread> items)
	{
		this.conversationThreads.BuildGroups(this.TrackItems(items));
	}

	public void SaveConversations(IEnumerable<IConversation> items)
	{
		// Conversations are routed through TrackConversations, which queues each one as a contact
		// connection tagged with its own ArtifactType instead of a fixed format.
		this.conversations.GroupConversations(this.TrackConversations(items));
	}

	public void SaveMails(IEnumerable<IMail> items)
	{
		// Mails go through TrackMails, so they reach the deleted-artifact store through QueueMail
		// rather than the generic ordered-item path.
		this.mails.GroupMailsByFolder(this.TrackMails(items));
	}

	public void SaveEventLogEntries(IEnumerable<IEventLogEntry> items)
	{
		this.eventLogEntries.Add(this.TrackItems(items));
	}

	public void SaveEvidenceOfExecution(IEnumerable<IEvidenceOfExecutionItem> items)
	{
		// Items are passed unwrapped here, so none of them is queued into the deleted-artifact
		// store.
		this.evidenceOfExecution.LoadEvidence(items);
	}

	public void SaveVoiceMails(IEnumerable<IVoiceMailEntry> items)
	{
		// Voice mails, SMS entries and calls share TrackContactConnections and differ only in the
		// ContentFormat attached to each queued item.
		this.voiceMails.BuildVoiceMailGroups(this.TrackContactConnections(items, ContentFormat.Code3));
	}

	public void SaveSmsEntries(IEnumerable<ISmsEntry> items)
	{
		this.smsEntries.IndexEntries(this.TrackContactConnections(items, ContentFormat.Code6));
	}

	public void SaveCalls(IEnumerable<ICallEntry> items)
	{
		this.calls.Export(this.TrackContactConnections(items, ContentFormat.Code2));
	}

	public void SaveNotes(IEnumerable<INoteEntry> items)
	{
		this.notes.ProcessNotes(this.TrackItems(items));
	}

	public void SaveRegistryKeys(IEnumerable<IRegistryKey> items)
	{
		// Registry keys are passed unwrapped; nothing is queued for them.
		this.registryKeys.CollectRoots(items);
	}

	public void SaveBrowserArtifacts<T>(IEnumerable<T> items) where T : class, IBrowserArtifact
	{
		// The store receives T so it can tell artifact kinds apart; SaveBrowserCreditCards uses
		// the same store with T fixed to IBrowserCreditCard.
		this.browserArtifacts.ProcessArtifacts<T>(this.TrackItems(items));
	}

	public void SaveGeolocations(IEnumerable<IGeolocationData> items)
	{
		this.geolocations.SetGeolocations(this.TrackItems(items));
	}

	public void SaveInstalledApplications(IEnumerable<IInstalledApplication> items)
	{
		this.installedApplications.Add(this.TrackItems(items));
	}

	public void SavePaymentFavorites(IEnumerable<IPaymentFavorite> items)
	{
		this.paymentFavorites.Add(this.TrackItems(items));
	}

	public void SaveCreditCards(IEnumerable<ICreditCard> items)
	{
		this.creditCards.Add(this.TrackItems(items));
	}

	public void SaveBrowserCreditCards(IEnumerable<IBrowserCreditCard> items)
	{
		this.browserArtifacts.ProcessArtifacts<IBrowserCreditCard>(this.TrackItems(items));
	}

	public void SaveCalendarEvents(IEnumerable<ICalendarEvent> items)
	{
		this.calendarEvents.ProcessCalendarEvents(this.TrackItems(items));
	}

	public void SaveP2PArtifacts(IEnumerable<IP2PArtifact> items)
	{
		this.p2pArtifacts.Add(this.TrackItems(items));
	}

	public void SaveNetworkConnections(IEnumerable<INetworkConnection> items)
	{
		this.networkConnections.Write(this.TrackItems(items));
	}

	public void SaveNotifications(IEnumerable<INotificationArtifactBase> items)
	{
		this.notifications.Add(this.TrackItems(items));
	}

	public void SaveDbFiles<T>(IReadOnlyCollection<T> files) where T : IDbFile
	{
		// SaveDbFiles, SaveDbFilePage and QueueDbFiles pass files straight to the builder without
		// queuing; among the file entry points, only SaveEachDbFile queues them.
		this.fileArtifacts.AddGroupedArtifacts<T>(files);
	}

	public void SaveDbFilePage(IEnumerable<IDbFile> files, int offset, int count)
	{
		// offset and count are forwarded unchanged; this method does not check them against the
		// sequence.
		this.fileArtifacts.AddParentEntries(files, offset, count);
	}

	public void SaveEachDbFile<T>(IReadOnlyCollection<T> files) where T : IDbFile
	{
		// Grouping runs over the whole collection first, then a second pass queues each file;
		// taking an IReadOnlyCollection lets both passes read the same items.
		this.fileArtifacts.AddGroupedRecords<T>(files);
		foreach (T file in files)
		{
			this.deletedArtifacts.QueueDbFile(file);
		}
	}

	public void QueueDbFiles<T>(IReadOnlyCollection<T> files) where T : IDbFile
	{
		this.fileArtifacts.AddFilteredGroups<T>(files);
	}

	public void SaveVideo(IVideo video)
	{
		this.fileArtifacts.AddVideoArtifact(video);
	}

	public void SavePictureWithKey(IPicture picture, string key)
	{
		this.fileArtifacts.AddPictureArtifact(picture, key);
	}

	public void SavePicture(IPicture picture)
	{
		this.fileArtifacts.AddClusterArtifacts(picture);
	}

	public void SaveWirelessConfigurations(IEnumerable<IWirelessConfiguration> items)
	{
		this.wirelessConfigurations.Add(this.TrackItems(items));
	}

	public void SaveBitcoinAddresses(IEnumerable<IBitcoinAddressArtifact> items)
	{
		this.bitcoinAddresses.Add(this.TrackItems(items));
	}

	public void SaveTaxiRides(IEnumerable<ITaxiRideEntry> items)
	{
		this.taxiRides.Add(this.TrackItems(items));
	}

	public void SaveDownloadedFiles(IEnumerable<IDownloadedFile> items)
	{
		this.downloadedFiles.Add(this.TrackItems(items));
	}

	public void SaveBlockchainPayments(IEnumerable<IBlockchainPayment> items)
	{
		this.blockchainPayments.Add(this.TrackItems(items));
	}

	public void SaveActivityCaches(IEnumerable<IActivityCache> items)
	{
		this.activityCaches.Add(this.TrackItems(items));
	}

	public void SaveHeartRates(IEnumerable<IHeartRate> items)
	{
		this.heartRates.Add(this.TrackItems(items));
	}

	public void SaveSleepRecords(IEnumerable<ISleep> items)
	{
		this.sleepRecords.Add(this.TrackItems(items));
	}

	public void SaveTracks(IEnumerable<ITrack> items)
	{
		this.tracks.AggregateTracks(this.TrackItems(items));
	}

	public void SaveTranslations(IEnumerable<ITranslation> items)
	{
		this.translations.Add(this.TrackItems(items));
	}

	public void SaveRemoteConnections(IEnumerable<IRemoteConnection> items)
	{
		// Passing false here, against true in SaveGroupedItems, is the only difference between the
		// two remote-connection paths. Neither path queues anything.
		this.remoteConnections.TrackConnections(this.TrackItems(items), false);
	}

	public void SaveIncidentInvestigation(int diskId, int profileId, IncidentInvestigationType type, int count)
	{
		// There is no item sequence here: a single count is tallied for the given disk, profile
		// and type.
		this.incidentTally.Tally(diskId, profileId, type, count);
	}

	public void SaveWmiSubscriptions(IEnumerable<IWmiEventSubscriptionItem> items)
	{
		this.wmiSubscriptions.AddSubscriptionItems(this.TrackItems(items));
	}

	public void SavePasswords(IEnumerable<IGeneralPassword> items)
	{
		this.passwords.Add(this.TrackItems(items));
	}

	public void SaveAutorunApplications(IEnumerable<IAutorunApplication> items)
	{
		this.autorunApplications.Add(this.TrackItems(items));
	}

	public void SaveWebSessions(IEnumerable<IWebSession> items)
	{
		this.webSessions.Add(this.TrackItems(items));
	}

	public void SaveGeoFences(IEnumerable<IGeoFence> items)
	{
		this.geoFences.Add(this.TrackItems(items));
	}

	public void SaveDroneInfos(IEnumerable<IDroneInfo> items)
	{
		this.droneInfos.Add(this.TrackItems(items));
	}

	public void SaveGroupedItems(IGrouping<KeyAbstractionType, IKeyAbstractionWithReferenceItem> group)
	{
		// Keys without a case are ignored silently. Within each case OfType drops members that
		// lack the expected interface instead of throwing. Items arriving this way are not queued
		// into the deleted-artifact store.
		switch (group.Key)
		{
			case KeyAbstractionType.EvidenceOfExecution:
				this.evidenceOfExecution.LoadEvidence(group.OfType<IEvidenceOfExecutionItem>());
				return;
			case KeyAbstractionType.RemoteConnection:
				this.remoteConnections.TrackConnections(group.OfType<IRemoteConnection>(), true);
				return;
			case KeyAbstractionType.ScheduledTask:
				this.scheduledTasks.Add(group.OfType<IScheduledTaskItem>());
				return;
			case KeyAbstractionType.ModifyExistingService:
				this.modifiedServices.Add(group.OfType<IModifyExistingServiceItem>());
				return;
		}
	}

	public void SaveVolatilityEntries<T>(List<T> entries)
	{
		// The target store is chosen from the first entry only. An empty list gives default(T),
		// which matches no check, so nothing is saved; a list of any other type is ignored the
		// same way.
		T first = entries.FirstOrDefault();
		if (first is IVolatilityDllInfoEntry)
		{
			// Cast is lazy, so a later entry that lacks the interface chosen from the first one
			// raises InvalidCastException only when the store enumerates the sequence.
			this.SaveDllInfos(entries.Cast<IVolatilityDllInfoEntry>());
			return;
		}
		if (first is IVolatilityFileScanEntry)
		{
			this.SaveFileScans(entries.Cast<IVolatilityFileScanEntry>());
			return;
		}
		if (first is IVolatilityMalwareEntry)
		{
			this.SaveMalware(entries.Cast<IVolatilityMalwareEntry>());
			return;
		}
		if (first is IVolatilityModulesEntry)
		{
			this.SaveModules(entries.Cast<IVolatilityModulesEntry>());
		}
	}

	private void SaveDllInfos(IEnumerable<IVolatilityDllInfoEntry> entries)
	{
		this.dllInfos.Add(entries);
	}

	private void SaveFileScans(IEnumerable<IVolatilityFileScanEntry> entries)
	{
		this.fileScans.Add(entries);
	}

	private void SaveMalware(IEnumerable<IVolatilityMalwareEntry> entries)
	{
		this.malware.Add(entries);
	}

	private void SaveModules(IEnumerable<IVolatilityModulesEntry> entries)
	{
		this.modules.Add(entries);
	}

	private IEnumerable<T> TrackItems<T>(IEnumerable<T> items) where T : IOrderedItem
	{
		// Visit is an iterator, so this call does no work by itself. QueueItem runs only as far
		// as, and as often as, the consumer enumerates. Enumerating twice calls it twice per item;
		// a store that never enumerates queues nothing.
		return EvidenceWriter.Visit<T>(items, this.QueueItem<T>);
	}

	private IEnumerable<T> TrackContactConnections<T>(IEnumerable<T> items, ContentFormat format) where T : IContactConnection
	{
		// The delegate captures format, so every item in this sequence is queued with the same
		// format value.
		return EvidenceWriter.Visit<T>(items, delegate(T item)
		{
			this.deletedArtifacts.QueueContactConnection(item, format);
		});
	}

	private IEnumerable<IConversation> TrackConversations(IEnumerable<IConversation> items)
	{
		return EvidenceWriter.Visit<IConversation>(items, this.QueueConversation);
	}

	private IEnumerable<IMail> TrackMails(IEnumerable<IMail> items)
	{
		return EvidenceWriter.Visit<IMail>(items, this.QueueMail);
	}

	/// <summary>
	/// onItem runs before each item is yielded, so an item's side effect has already happened when
	/// the consumer receives it; if onItem throws, enumeration stops at that item.
	/// </summary>
	private static IEnumerable<T> Visit<T>(IEnumerable<T> items, Action<T> onItem)
	{
		foreach (T item in items)
		{
			onItem(item);
			yield return item;
		}
	}

	public static void SaveProfile(IProfile profile)
	{
		// All twelve writes share one transaction, so a failure in any of them affects the whole
		// set. Deleting the profile's alert items takes part in the same unit as the count
		// updates.
		Session.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			MailCountRecord.SaveRecord(transaction, profile);
			ContactConversationCounter.SaveRecord(transaction, profile);
			ConversationThreadCounter.SaveRecord(transaction, profile);
			GeneralCountRecord.SaveRecord(transaction, profile);
			BrowserArtifact.SaveRecord(transaction, profile);
			MetadataRecord.SaveRecord(transaction, profile);
			ProfileCountRecord.SaveRecord(transaction, profile);
			OverviewRecord.SaveRecord(transaction, profile);
			AlertItemRecord.DeleteProfile(transaction, profile);
			ItemCountRecord.SaveRecord(transaction, profile);
			ContactStatistics.SaveMany(transaction, profile);
			ContactConnectionStatistics.SaveProfile(transaction, profile);
		});
	}

	public static void SaveProfileSummary(IProfile profile)
	{
		// Writes a subset of SaveProfile: profile counts and overview. It also deletes the
		// profile's alert items and removes its metadata records, without the other per-category
		// counts.
		Session.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			ProfileCountRecord.SaveRecord(transaction, profile);
			OverviewRecord.SaveRecord(transaction, profile);
			AlertItemRecord.DeleteProfile(transaction, profile);
			MetadataRecord.RemoveForProfile(transaction, profile);
		});
	}

	public static void SavePictureDetections(IReadOnlyCollection<IPicture> pictures, IBoundConnection<IPicture> detection)
	{
		// An empty collection returns before any filter is built or any transaction is opened.
		if (pictures.Count == 0)
		{
			return;
		}
		string text = ResourceLookup.Equal("MetadataValue", ArtifactBuilder.MapFeatureLabel(detection.Name));
		string filterExpression = ResourceLookup.And(ResourceLookup.Equal("MetadataDbField", "DetectionResultCacheValue"), text);
		// The N format gives 32 hex digits without hyphens, so each call gets its own temporary
		// name of the form [TMP_ followed by those digits].
		string tempKey = string.Format("[TMP_{0:N}]", Guid.NewGuid());
		string[] array = new string[]
		{
			"Id"
		};
		// The IN clause selects Id from the temporary table, so the delete only reaches rows whose
		// ArtifactTypeId is one of the inserted picture ids.
		filterExpression = ResourceLookup.And(filterExpression, ResourceLookup.In("ArtifactTypeId", Session.QueryFormatter.BuildPagedSelect(tempKey, 0, new SortKey("Id"), -1, array, new ColumnNameSet(array))));
		Session.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			// The insert must run before the delete because the delete's subquery reads this
			// temporary table; both happen inside one transaction.
			Session.ModelHelper.InsertBatch<int>(transaction, tempKey, "Id", pictures.Select(picture => picture.Id));
			Session.ModelHelper.DeleteWhere(transaction, "MetadataFilterCount", filterExpression);
		});
	}

	public static void SaveProfileDiskEntry(IProfile profile, int diskOffset)
	{
		Session.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			// The offset is negated before it is stored, so a diskOffset of 5 is recorded as a
			// count of -5; the cast to IKeyAbstraction is there to read the profile's Id.
			ProfileCountRecord.AddRecordWithCount(transaction, profile.DiskId, ((IKeyAbstraction)profile).Id, -diskOffset);
		});
	}

	private void QueueItem<T>(T item) where T : IOrderedItem
	{
		// Ordered items of any category reach the deleted-artifact store through this one generic
		// call.
		this.deletedArtifacts.QueueItem(item);
	}

	private void QueueConversation(IConversation conversation)
	{
		// The explicit cast throws InvalidCastException for a conversation that does not also
		// implement IContactConnection.
		this.deletedArtifacts.QueueContactConnection((IContactConnection)conversation, conversation.ArtifactType);
	}

	private void QueueMail(IMail mail)
	{
		this.deletedArtifacts.QueueMail(mail);
	}
}
