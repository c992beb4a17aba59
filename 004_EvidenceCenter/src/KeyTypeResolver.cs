/*
 * Maps evidence item types between three vocabularies: alias groups that collapse related
 * KeyAbstractionType values onto one shared type, the OverviewType used for overview categories,
 * and the IncidentInvestigationType used to classify items in incident investigations. The alias
 * table is built once when the class is first used and backs AreEquivalent and GetCanonicalType.
 * GetIncidentType reads a sub-type, a data string and a registry artifact code from the item
 * according to which interface it implements, then passes them to MapIncidentType. MapIncidentType
 * reads that sub-type differently for each KeyAbstractionType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

public static class KeyTypeResolver
{
	/// <summary>
	/// Each inner array is a group of types treated as one kind, headed by its first entry; every
	/// member, the head included, becomes one TypeMapping with the head, and the dictionary is
	/// built from those mappings' MdeType and OriginalType. ToDictionary throws on a repeated key,
	/// so putting a type into two groups makes the static initializer fail and the class unusable.
	/// </summary>
	private static readonly IReadOnlyDictionary<KeyAbstractionType, KeyAbstractionType> canonicalTypes = new[]
	{
		new[] { KeyAbstractionType.InstalledApplication, KeyAbstractionType.Application, KeyAbstractionType.InstalledProgram },
		new[] { KeyAbstractionType.Call, KeyAbstractionType.VoIP, KeyAbstractionType.CallLog },
		new[] { KeyAbstractionType.Contacts, KeyAbstractionType.Contact, KeyAbstractionType.PhoneBook },
		new[] { KeyAbstractionType.Chat, KeyAbstractionType.ChatMessage },
		new[] { KeyAbstractionType.Sms, KeyAbstractionType.Mms, KeyAbstractionType.SmsMessage },
		new[] { KeyAbstractionType.VoiceMail, KeyAbstractionType.VoiceMessage, KeyAbstractionType.VoiceMailEntry },
		new[] { KeyAbstractionType.CreditCards, KeyAbstractionType.PaymentCard },
		new[] { KeyAbstractionType.PaymentFavorites, KeyAbstractionType.PaymentFavorite },
		new[] { KeyAbstractionType.GeoData, KeyAbstractionType.Location, KeyAbstractionType.Route, KeyAbstractionType.GeoPoint, KeyAbstractionType.GeoLocation },
		new[] { KeyAbstractionType.TaxiRide, KeyAbstractionType.TaxiOrder },
		new[] { KeyAbstractionType.Note, KeyAbstractionType.Memo, KeyAbstractionType.StickyNote },
		new[] { KeyAbstractionType.IpConnection, KeyAbstractionType.NetworkConnection },
		new[] { KeyAbstractionType.BlockchainPayment, KeyAbstractionType.BlockchainTransaction },
		new[] { KeyAbstractionType.BlockchainAddress, KeyAbstractionType.BitcoinAddress },
		new[] { KeyAbstractionType.Calendar, KeyAbstractionType.CalendarEvent },
		new[] { KeyAbstractionType.Notifications, KeyAbstractionType.Notification },
		new[] { KeyAbstractionType.ActivityCache, KeyAbstractionType.ActivityCacheEntry },
		new[] { KeyAbstractionType.Mail, KeyAbstractionType.Email, KeyAbstractionType.MailMessage },
		new[] { KeyAbstractionType.Registries, KeyAbstractionType.Registry },
		new[] { KeyAbstractionType.HashSet, KeyAbstractionType.HashSetEntry },
		new[] { KeyAbstractionType.Jumplists, KeyAbstractionType.Jumplist },
		new[] { KeyAbstractionType.Yara, KeyAbstractionType.YaraMatch },
		new[] { KeyAbstractionType.SigmaScan, KeyAbstractionType.SigmaMatch }
	}.SelectMany(group => group.Select(type => new TypeMapping<KeyAbstractionType, KeyAbstractionType>(group[0], type)))
		.ToDictionary(mapping => mapping.MdeType, mapping => mapping.OriginalType);

	/// <summary>
	/// Two types are equivalent when they are identical, or when both are keys of the alias table
	/// and map to the same value; a type missing from the table is equivalent only to itself.
	/// </summary>
	public static bool AreEquivalent(KeyAbstractionType first, KeyAbstractionType second)
	{
		if (first == second)
		{
			return true;
		}
		// Looking up second first lets the method return false at once when second has no entry,
		// without looking up first at all.
		if (canonicalTypes.TryGetValue(second, out var value))
		{
			return canonicalTypes.TryGetValue(first, out var value2) && value2 == value;
		}
		return false;
	}

	/// <summary>
	/// Returns the alias table's value for a listed type, or the type itself when it is not listed,
	/// so the result is never undefined. For example, a type outside every group, such as Pictures,
	/// comes back unchanged.
	/// </summary>
	public static KeyAbstractionType GetCanonicalType(KeyAbstractionType type)
	{
		if (!canonicalTypes.TryGetValue(type, out var value))
		{
			return type;
		}
		return value;
	}

	/// <summary>
	/// Convert KeyAbstractionType to OverviewType
	/// </summary>
	public static OverviewType? ToOverviewType(this KeyAbstractionType type)
	{
		// Cases match exact enum values and do not go through the alias table. Aliases listed in a
		// group but absent here, such as Mms, ChatMessage, Email or Memo, fall to the default case
		// and yield null.
		switch (type)
		{
		case KeyAbstractionType.Contact:
		case KeyAbstractionType.Contacts:
		case KeyAbstractionType.PhoneBook:
			return OverviewType.Contacts;
		case KeyAbstractionType.Call:
		case KeyAbstractionType.PhoneCall:
		case KeyAbstractionType.CallLog:
		case KeyAbstractionType.VoIP:
			return OverviewType.Calls;
		case KeyAbstractionType.Sms:
		case KeyAbstractionType.TextMessage:
		case KeyAbstractionType.SmsMessage:
			return OverviewType.Sms;
		case KeyAbstractionType.Mail:
		case KeyAbstractionType.EmailMessage:
			return OverviewType.Mails;
		case KeyAbstractionType.Pictures:
			return OverviewType.Pictures;
		case KeyAbstractionType.Documents:
			return OverviewType.Documents;
		case KeyAbstractionType.Video:
			return OverviewType.Videos;
		case KeyAbstractionType.GeoFences:
			return OverviewType.GeoFences;
		case KeyAbstractionType.GeoData:
		case KeyAbstractionType.GeoLocation:
		case KeyAbstractionType.Location:
		case KeyAbstractionType.GeoPoint:
			return OverviewType.GeoData;
		case KeyAbstractionType.Cache:
			return OverviewType.Cache;
		case KeyAbstractionType.CreditCards:
		case KeyAbstractionType.CreditCard:
			return OverviewType.CreditCards;
		case KeyAbstractionType.Tracks:
			return OverviewType.Track;
		case KeyAbstractionType.VolatilityDllInfo:
			return OverviewType.VolatilityDllInfo;
		case KeyAbstractionType.VolatilityFileScan:
			return OverviewType.VolatilityFileScan;
		case KeyAbstractionType.VolatilityMalware:
			return OverviewType.VolatilityMalware;
		case KeyAbstractionType.Audios:
			return OverviewType.Audio;
		case KeyAbstractionType.EncryptedFile:
			return OverviewType.EncryptedFiles;
		case KeyAbstractionType.IpConnection:
		case KeyAbstractionType.NetworkConnection:
			return OverviewType.IpConnections;
		case KeyAbstractionType.Event:
		case KeyAbstractionType.EventLog:
			return OverviewType.EventLogs;
		case KeyAbstractionType.Cookie:
			return OverviewType.Cookies;
		case KeyAbstractionType.TypedURL:
			return OverviewType.TypedURLs;
		case KeyAbstractionType.Chat:
			return OverviewType.Chats;
		case KeyAbstractionType.WebDownload:
			return OverviewType.Downloads;
		case KeyAbstractionType.RegistryData:
			return OverviewType.RegistryFiles;
		case KeyAbstractionType.HashSet:
			return OverviewType.HashSetEntries;
		case KeyAbstractionType.BrowserSession:
			return OverviewType.BrowserSessions;
		case KeyAbstractionType.WebSession:
			return OverviewType.WebSessions;
		case KeyAbstractionType.Yara:
			return OverviewType.AllYaraScanResults;
		case KeyAbstractionType.SigmaScan:
			return OverviewType.AllSigmaResults;
		case KeyAbstractionType.MalwareFound:
			return OverviewType.MalwareProcessesAndFiles;
		case KeyAbstractionType.VolatilityModule:
			return OverviewType.VolatilityModules;
		case KeyAbstractionType.PrefetchFile:
			return OverviewType.PrefetchFiles;
		case KeyAbstractionType.Password:
			return OverviewType.GeneralPasswords;
		case KeyAbstractionType.BrowserPassword:
			return OverviewType.BrowserPasswords;
		case KeyAbstractionType.HeartRate:
			return OverviewType.HeartRate;
		case KeyAbstractionType.Sleep:
			return OverviewType.Sleep;
		case KeyAbstractionType.TopSite:
			return OverviewType.TopSites;
		case KeyAbstractionType.URL:
			return OverviewType.URLs;
		case KeyAbstractionType.FormValue:
			return OverviewType.FormValues;
		case KeyAbstractionType.CloudFile:
			return OverviewType.CloudFiles;
		case KeyAbstractionType.PaymentFavorites:
			return OverviewType.PaymentFavorites;
		case KeyAbstractionType.VoiceMail:
		case KeyAbstractionType.VoiceMailEntry:
			return OverviewType.VoiceMails;
		case KeyAbstractionType.WirelessConfiguration:
			return OverviewType.WirelessConfigurations;
		case KeyAbstractionType.CommonFile:
			return OverviewType.CommonFiles;
		case KeyAbstractionType.Favorite:
			return OverviewType.Favorites;
		case KeyAbstractionType.P2P:
			return OverviewType.P2P;
		case KeyAbstractionType.ActivityCache:
		case KeyAbstractionType.ActivityCacheEntry:
			return OverviewType.ActivityCache;
		case KeyAbstractionType.Registries:
			return OverviewType.Registries;
		case KeyAbstractionType.Translation:
			return OverviewType.Translations;
		case KeyAbstractionType.InstalledApplication:
			return OverviewType.InstalledApplications;
		case KeyAbstractionType.Notifications:
		case KeyAbstractionType.Notification:
			return OverviewType.Notifications;
		case KeyAbstractionType.BlockchainAddress:
			return OverviewType.BitcoinAddresses;
		case KeyAbstractionType.BlockchainPayment:
			return OverviewType.BlockchainPayments;
		case KeyAbstractionType.TaxiRide:
		case KeyAbstractionType.TaxiOrder:
			return OverviewType.TaxiRide;
		case KeyAbstractionType.Drone:
			return OverviewType.DroneInfo;
		case KeyAbstractionType.Note:
			return OverviewType.Notes;
		case KeyAbstractionType.Calendar:
		case KeyAbstractionType.CalendarEvent:
			return OverviewType.Calendars;
		case KeyAbstractionType.Jumplists:
			return OverviewType.Jumplists;
		case KeyAbstractionType.AutorunApplication:
			return OverviewType.AutorunApplications;
		// Null means the type has no overview category; callers must handle it rather than assume
		// a value.
		default:
			return null;
		}
	}

	/// <summary>
	/// Convert item to Incident Investigation Artifact Type
	/// </summary>
	public static IncidentInvestigationType GetIncidentType(this IKeyAbstraction item)
	{
		// These defaults of -1, an empty string and -1 pass unchanged to MapIncidentType when the
		// item matches none of the interfaces below; there -1 gives None for Event and falls to
		// the default branches for the other types.
		int subType = -1;
		string data = string.Empty;
		int registryArtifact = -1;
		// A pattern switch takes the first matching case, so an item that implements several of
		// these interfaces is read through the earliest one. An IEventLogEntry that is also an
		// IItemBase takes the IItemBase branch and never supplies its event ID.
		switch (item)
		{
		case IRemoteConnection remoteConnection:
			subType = (int)remoteConnection.RemoteConnectionSourceType;
			break;
		case IEvidenceOfExecutionItem evidenceOfExecutionItem:
			subType = (int)evidenceOfExecutionItem.DataSourceType;
			break;
		case IItemBase registryFileItem:
			subType = (int)registryFileItem.ArtifactType;
			data = registryFileItem.DataItem5;
			// Casting through short keeps only the low 16 bits of the descriptor, sign-extended,
			// and MapIncidentType casts it to short again before comparing.
			registryArtifact = (short)registryFileItem.RegistryArtifact.Descriptor();
			break;
		case IEventLogEntry eventLogEntry:
			subType = (int)eventLogEntry.EventId.Value;
			break;
		}
		// The branch in MapIncidentType is chosen by the item's KeyAbstractionType, not by the
		// interface matched above. So the sub-type only has its intended meaning when both agree,
		// for example a Registries item that is an IItemBase.
		return item.KeyAbstractionType.MapIncidentType(subType, data, registryArtifact);
	}

	/// <summary>
	/// Convert KeyAbstractionType and Event ID to Incident Investigation Artifact Type
	/// </summary>
	public static IncidentInvestigationType MapIncidentType(this KeyAbstractionType type, int subType = -1, string data = "", int registryArtifact = -1)
	{
		// The meaning of subType depends on the branch: an ArtifactKind for Registries, an event
		// ID for Event, an ItemType for EvidenceOfExecution, and a raw source code for
		// RemoteConnection. Every other type ignores subType, data and registryArtifact.
		switch (type)
		{
		case KeyAbstractionType.WebDownload:
			return IncidentInvestigationType.WebDownloads;
		case KeyAbstractionType.Registries:
			switch ((ArtifactKind)subType)
			{
			case ArtifactKind.Kind13:
				return IncidentInvestigationType.Startup;
			case ArtifactKind.Kind25:
				return IncidentInvestigationType.ExecutionRegUserAssists;
			case ArtifactKind.Kind30:
				// Within this artifact kind, the registry artifact code alone picks the result: 12
				// gives RecentOpenSavePidl and any other value, including the default -1, gives
				// RecentDocuments.
				if ((short)registryArtifact != 12)
				{
					return IncidentInvestigationType.RecentDocuments;
				}
				return IncidentInvestigationType.RecentOpenSavePidl;
			case ArtifactKind.Kind31:
				// Without a data string this artifact kind cannot be classified, so a null or
				// empty value returns None before any comparison.
				if (string.IsNullOrEmpty(data))
				{
					return IncidentInvestigationType.None;
				}
				if (data.Equals(ProfileHolder.DecodeString("", 8)))
				{
					return IncidentInvestigationType.AppInitDlls;
				}
				if (data.Equals(ProfileHolder.DecodeString("", 8)))
				{
					return IncidentInvestigationType.LogonScripts;
				}
				return IncidentInvestigationType.None;
			case ArtifactKind.Kind32:
				return IncidentInvestigationType.None;
			case ArtifactKind.Kind33:
				return IncidentInvestigationType.ExecutionRegMuiCache;
			case ArtifactKind.Kind49:
				return IncidentInvestigationType.ModifyExistingService;
			case ArtifactKind.Kind50:
				return IncidentInvestigationType.ExecutionRegAmCache;
			case ArtifactKind.Kind51:
				return IncidentInvestigationType.ExecutionRegSysCache;
			case ArtifactKind.Kind52:
				return IncidentInvestigationType.ScheduledTask;
			case ArtifactKind.Kind53:
				return IncidentInvestigationType.ChangeDefaultFileAssociation;
			case ArtifactKind.Kind54:
				return IncidentInvestigationType.ExecutionRegShimCache;
			case ArtifactKind.Kind55:
				return IncidentInvestigationType.PersistenceRegShimDatabases;
			case ArtifactKind.Kind56:
				return IncidentInvestigationType.PersistenceRegSilentProcessExit;
			case ArtifactKind.Kind57:
				return IncidentInvestigationType.PersistenceRegAppCertDlls;
			case ArtifactKind.Kind58:
				return IncidentInvestigationType.PersistenceRegStartupFolders;
			default:
				return IncidentInvestigationType.None;
			}
		case KeyAbstractionType.Event:
			// Event IDs are matched literally. For example, 4624 yields ExecutionLogSecurity4624,
			// while an unlisted ID such as 4688 falls to ExecutionLogLocalSession. Only the -1
			// default, meaning no ID was supplied, yields None.
			switch (subType)
			{
			case -1:
				return IncidentInvestigationType.None;
			case 129:
				return IncidentInvestigationType.ExecutionLogTaskScheduler129;
			case 600:
				return IncidentInvestigationType.ExecutionLogPowerShell600;
			case 1116:
				return IncidentInvestigationType.ExecutionLogDefender1116;
			case 1149:
				return IncidentInvestigationType.ExecutionLogRemoteConnection1149;
			case 4624:
				return IncidentInvestigationType.ExecutionLogSecurity4624;
			case 4625:
				return IncidentInvestigationType.ExecutionLogSecurity4625;
			case 4697:
				return IncidentInvestigationType.PersistenceLogSecurity4697;
			case 7045:
				return IncidentInvestigationType.ExecutionLogSystem7045;
			default:
				return IncidentInvestigationType.ExecutionLogLocalSession;
			}
		case KeyAbstractionType.PrefetchFile:
			return IncidentInvestigationType.ExecutionPrefetch;
		case KeyAbstractionType.Jumplists:
			return IncidentInvestigationType.RecentJumplists;
		case KeyAbstractionType.EvidenceOfExecution:
			// Unlisted ItemType values, including the -1 default, fall back to the generic
			// Execution result, so EvidenceOfExecution never yields None.
			switch ((ItemType)subType)
			{
			case ItemType.Type1:
				return IncidentInvestigationType.ExecutionRegBamDam;
			case ItemType.Type2:
				return IncidentInvestigationType.ExecutionRegUserAssists;
			case ItemType.Type3:
				return IncidentInvestigationType.Execution;
			case ItemType.Type4:
				return IncidentInvestigationType.ExecutionRegAmCache;
			case ItemType.Type5:
				return IncidentInvestigationType.ExecutionRegSysCache;
			case ItemType.Type6:
				return IncidentInvestigationType.ExecutionPrefetch;
			default:
				return IncidentInvestigationType.Execution;
			}
		case KeyAbstractionType.RemoteConnection:
			// Source code 1 gives TeamViewerConnections and 0 gives RdpConnections. Any other
			// value, including the -1 default, gives the generic RemoteConnections.
			if (subType == 1)
			{
				return IncidentInvestigationType.TeamViewerConnections;
			}
			if (subType == 0)
			{
				return IncidentInvestigationType.RdpConnections;
			}
			return IncidentInvestigationType.RemoteConnections;
		case KeyAbstractionType.ScheduledTask:
			return IncidentInvestigationType.ScheduledTask;
		case KeyAbstractionType.Service:
			return IncidentInvestigationType.ModifyExistingService;
		case KeyAbstractionType.FileAssociation:
			return IncidentInvestigationType.ChangeDefaultFileAssociation;
		case KeyAbstractionType.WmiSubscription:
			return IncidentInvestigationType.WmiEventSubscription;
		// As in ToOverviewType, only exact enum values match here, so alias types from the
		// canonical groups are not classified unless the caller maps them with GetCanonicalType
		// first.
		default:
			return IncidentInvestigationType.None;
		}
	}
}
