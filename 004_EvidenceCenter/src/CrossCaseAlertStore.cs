/*
 * Extracts phone numbers, e-mail addresses and identifiers from contacts and from stored search
 * hits, normalizes each value, and buffers the values per alert type and matched string before
 * writing them to cross-case databases in transactional batches. AddKey and ProcessSearchResults
 * both funnel into CollectAlerts, which decides per disk whether a value counts as a detected
 * alert by checking it against the matches already indexed in CrossCaseDatabase. Two buffers are
 * kept: _detectedAlerts holds filtered matches for _crossCase, and _buffers holds every non-empty
 * value for CrossCaseDatabase. Both are written when they exceed their batch size, and again on
 * Flush or Dispose.
 */
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.Search.DataModel;
using EvidenceCenter;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Base.Registry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

/// <summary>
/// Acts as a profile session that collects cross-case alerts. Callers set the case through
/// ProcessContacts or the constructor, feed it items, and then Flush or Dispose it so that any
/// remaining buffered matches are written.
/// </summary>
public class CrossCaseAlertStore : IProfileSession, IDisposable
{
	/// <summary>
	/// FlushIfNeeded writes _detectedAlerts once its Count() exceeds this threshold and the latest
	/// call matched something.
	/// </summary>
	private const int StoreBatchSize = 500;

	/// <summary>
	/// FlushIfNeeded uploads _buffers once its Count() exceeds this threshold, whether or not
	/// anything matched.
	/// </summary>
	private const int UploadBatchSize = 1000;

	/// <summary>
	/// Destination of StoreIndexInCrossCaseDatabase. The first constructor takes it from
	/// AppServices, and the second constructor takes it from the caller.
	/// </summary>
	private readonly IDatabaseSession _crossCase;

	/// <summary>
	/// Is null unless the first constructor received an options callback. When set, it collects
	/// every non-empty normalized value, matched or not, for upload to CrossCaseDatabase.
	/// </summary>
	private readonly CrossCaseAlertIndex _buffers;

	private readonly Func<int, DiskAnalysisOptions> _getDiskAnalysisOptions;

	/// <summary>
	/// Guid.Empty, as set by the second constructor, turns off the per-disk filtering and the
	/// EvidenceWriter save. Items for this case also get a NotStoredArtifactPath.
	/// </summary>
	private readonly Guid _globalCaseGuid;

	/// <summary>
	/// Each entry holds an alert type, a function that pulls raw strings out of a contact, and a
	/// normalizer that returns null or empty for values to drop.
	/// </summary>
	private static readonly IList<Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>>> _predefinedSearchesForCrossCaseFeatures;

	private static readonly IEnumerable<PredefinedSearchEnum> _availablePredefinedSearches;

	private readonly CrossCaseAlertIndex _detectedAlerts = new CrossCaseAlertIndex();

	/// <summary>
	/// Stamped into every created item as CaseGuid. ProcessContacts changes it, and Dispose clears
	/// it.
	/// </summary>
	private Guid _caseGuid = Guid.Empty;

	private static IDatabaseSession CrossCaseDatabase
	{
		get
		{
			return AppServices.GetTimelineFilter();
		}
	}

	private static ITaskLogger Logger
	{
		get
		{
			return AppServices.SecondaryStore;
		}
	}

	public static IEnumerable<PredefinedSearchEnum> AvailablePredefinedSearches
	{
		get
		{
			return _availablePredefinedSearches;
		}
	}

	public CrossCaseAlertStore(Guid caseGuid, Func<int, DiskAnalysisOptions> getDiskAnalysisOptions)
	{
		this._globalCaseGuid = caseGuid;
		this._caseGuid = caseGuid;
		this._getDiskAnalysisOptions = getDiskAnalysisOptions;
		this._crossCase = AppServices.GetNetworkFilter();
		this._buffers = ((getDiskAnalysisOptions == null) ? null : new CrossCaseAlertIndex());
	}

	public CrossCaseAlertStore(IDatabaseSession crossCase)
	{
		this._globalCaseGuid = Guid.Empty;
		this._getDiskAnalysisOptions = null;
		this._crossCase = crossCase;
		this._buffers = null;
	}

	/// <summary>
	/// Returns true with a null filter when there is no global case or options callback, so every
	/// non-empty value counts as detected. It returns false, which skips the type for this disk,
	/// when CrossCaseDatabase is null, when the disk has no options, or when cross-case search is
	/// off.
	/// </summary>
	private bool TryGetCrossCaseAlerts(Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor, int diskId, out Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCaseAlertsAdditionalRegionBuffer)
	{
		if (this._globalCaseGuid == Guid.Empty || this._getDiskAnalysisOptions == null)
		{
			crossCaseAlertsAdditionalRegionBuffer = null;
			return true;
		}
		if (CrossCaseDatabase == null)
		{
			crossCaseAlertsAdditionalRegionBuffer = null;
			return false;
		}
		DiskAnalysisOptions diskAnalysisOptions = this._getDiskAnalysisOptions(diskId);
		if (diskAnalysisOptions == null || !diskAnalysisOptions.CrossCaseSearchEnabled)
		{
			crossCaseAlertsAdditionalRegionBuffer = null;
			return false;
		}
		// Runs a fresh database query on each call, so each contact and type pair costs one query.
		// A type with no handling in GetDetectedAlerts yields null, which makes this method return
		// false.
		crossCaseAlertsAdditionalRegionBuffer = GetDetectedAlerts(typeContactExtractorEditor, () => LoadDetectedAlerts(FindSearch(PredefinedSearchEnum.IdentifierContacts).Item1), LoadDetectedAlerts);
		return crossCaseAlertsAdditionalRegionBuffer != null;
	}

	/// <summary>
	/// Builds a lookup of the match strings already indexed for one type. Only the keys are used,
	/// by TryAddAlert's ContainsKey, so every value set starts empty.
	/// </summary>
	private static Dictionary<string, ISet<CrossCaseAlertIndexItem>> LoadDetectedAlerts(PredefinedSearchEnum detectedAlertType)
	{
		SqlRepository repository = CrossCaseDatabase.ModelHelper;
		SqlExpressionBuilder builder = CrossCaseDatabase.SqlExpression;
		string condition = builder.Equal("TypeId", (int)ToAccessMode(detectedAlertType), null);
		// Limits the result to index records that still own at least one item, so index entries
		// left without items do not count as earlier matches.
		string usedAlertIndexes = "SELECT AlertIndexId FROM CrossCaseAlertIndexItem GROUP BY AlertIndexId";
		condition = builder.And(condition, builder.In("Id", usedAlertIndexes));
		// ToDictionary throws if two returned records share the same Match.
		return repository.EnumerateByQuery<CrossCaseAlertIndexRecord>(condition, null, null).ToDictionary<CrossCaseAlertIndexRecord, string, ISet<CrossCaseAlertIndexItem>>((CrossCaseAlertIndexRecord x) => x.Match, (CrossCaseAlertIndexRecord x) => new HashSet<CrossCaseAlertIndexItem>(CrossCaseAlertIndexItem.FoundResultComparer));
	}

	/// <summary>
	/// Email and PhoneNumber use the per-type loader when it is given, otherwise the fallback.
	/// IdentifierContacts always uses the fallback, and any other type gets null.
	/// </summary>
	private static Dictionary<string, ISet<CrossCaseAlertIndexItem>> GetDetectedAlerts(Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor, Func<Dictionary<string, ISet<CrossCaseAlertIndexItem>>> getIdentifierDataEmails, Func<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> getDetectedAlerts = null)
	{
		PredefinedSearchEnum detectedAlertType = typeContactExtractorEditor.Item1;
		switch (detectedAlertType)
		{
		case PredefinedSearchEnum.Email:
		case PredefinedSearchEnum.PhoneNumber:
			if (getDetectedAlerts != null)
			{
				return getDetectedAlerts(detectedAlertType);
			}
			return getIdentifierDataEmails();
		case PredefinedSearchEnum.IdentifierContacts:
			return getIdentifierDataEmails();
		}
		return null;
	}

	/// <summary>
	/// Returns null for a type that is not in the static list. ProcessSearchResults then ignores
	/// the call.
	/// </summary>
	private static Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> FindSearch(PredefinedSearchEnum detectedAlertType)
	{
		return _predefinedSearchesForCrossCaseFeatures.FirstOrDefault((Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> x) => x.Item1 == detectedAlertType);
	}

	/// <summary>
	/// Yields all four fields even when they are null or empty. TryAddAlert drops those after
	/// normalization.
	/// </summary>
	private static IEnumerable<string> GetPhoneNumbers(IContact contact)
	{
		yield return contact.Phone1;
		yield return contact.Phone2;
		yield return contact.PhoneHome;
		yield return contact.PhoneOffice;
	}

	private static IEnumerable<string> GetEmails(IContact contact)
	{
		yield return contact.Email;
		yield return contact.Email2;
	}

	private static IEnumerable<string> GetIdentifiers(IContact contact)
	{
		yield return contact.Uin;
	}

	/// <summary>
	/// Blank input and the literal "0" become null, so they are never recorded. For example, "0"
	/// gives null and "12345" is returned unchanged.
	/// </summary>
	private static string NormalizeIdentifier(string identifier)
	{
		if (string.IsNullOrWhiteSpace(identifier) || "0".Equals(identifier))
		{
			return null;
		}
		return identifier;
	}

	/// <summary>
	/// Flushes first so that buffered matches are written while _caseGuid still holds the case.
	/// </summary>
	public void Dispose()
	{
		this.Flush();
		this._caseGuid = Guid.Empty;
	}

	/// <summary>
	/// Sets the case before any item is created, because each item copies _caseGuid. Contacts are
	/// processed first, then, when a case database is given, stored search hits for each available
	/// type.
	/// </summary>
	public void ProcessContacts(Guid caseGuid, Func<IEnumerable<IContact>> getContacts, IDatabaseSession caseDatabase)
	{
		this._caseGuid = caseGuid;
		foreach (IContact contact in getContacts())
		{
			this.AddKey(contact);
		}
		if (caseDatabase == null)
		{
			return;
		}
		// Only Email and PhoneNumber are queried here, because AvailablePredefinedSearches leaves
		// out IdentifierContacts.
		foreach (PredefinedSearchEnum detectedAlertType in AvailablePredefinedSearches)
		{
			string condition = caseDatabase.SqlExpression.Equal("PredefinedType", (int)detectedAlertType, null);
			this.ProcessSearchResults(detectedAlertType, caseDatabase.ModelHelper.EnumerateByQuery<SearchItem2>(condition, null, null));
		}
	}

	/// <summary>
	/// Runs every configured type against one contact, using the contact's disk to look up options.
	/// It then checks the batch thresholds once, with the total number of matches.
	/// </summary>
	public void AddKey(IProfileItemKeyAbstraction item)
	{
		IContact contact = item as IContact;
		if (contact == null)
		{
			return;
		}
		// Contacts whose Origin is ReportLevel.Code6 are skipped completely.
		if (((IConversationContainer)contact).Origin == ReportLevel.Code6)
		{
			return;
		}
		int matchedPaths = 0;
		foreach (Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor in _predefinedSearchesForCrossCaseFeatures)
		{
			this.CollectAlerts(typeContactExtractorEditor, ((IOrderedItem)contact).GetDiskId(), ref matchedPaths, (Dictionary<string, ISet<CrossCaseAlertIndexItem>> detected, Dictionary<string, ISet<CrossCaseAlertIndexItem>> upload, Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCase) => this.AddContactAlerts(detected, upload, contact, typeContactExtractorEditor, crossCase, this._caseGuid));
		}
		this.FlushIfNeeded(matchedPaths);
	}

	public void AddItems(IDbFile file, IEnumerable<IArtifactMeta> regions)
	{
	}

	public void Register(IItemBase item)
	{
	}

	/// <summary>
	/// Handles the stored hits for a single alert type. The hits are grouped so that the per-disk
	/// option lookup and the filter query run once per group, not once per hit.
	/// </summary>
	public void ProcessSearchResults(PredefinedSearchEnum detectedAlertType, IEnumerable<SearchItem2> searchItems)
	{
		Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor = FindSearch(detectedAlertType);
		if (typeContactExtractorEditor == null)
		{
			return;
		}
		int matchedPaths = 0;
		// The grouping key, GetProfileId, is passed on as the disk id, which matches
		// CreateSearchAlert's assignment of DiskId.
		foreach (IGrouping<int, SearchItem2> diskSearchResult in searchItems.GroupBy((SearchItem2 x) => x.GetProfileId()))
		{
			this.CollectAlerts(typeContactExtractorEditor, diskSearchResult.Key, ref matchedPaths, (Dictionary<string, ISet<CrossCaseAlertIndexItem>> detected, Dictionary<string, ISet<CrossCaseAlertIndexItem>> upload, Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCase) => this.AddSearchAlerts(detected, upload, diskSearchResult, typeContactExtractorEditor, crossCase, this._caseGuid));
		}
		this.FlushIfNeeded(matchedPaths);
	}

	/// <summary>
	/// Shared driver for contacts and search hits. It fills fresh local buffers through addAlerts
	/// and then merges them into the store-wide indexes. It adds the number of detected matches to
	/// matchedPaths.
	/// </summary>
	private void CollectAlerts(Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor, int diskId, ref int matchedPaths, Func<Dictionary<string, ISet<CrossCaseAlertIndexItem>>, Dictionary<string, ISet<CrossCaseAlertIndexItem>>, Dictionary<string, ISet<CrossCaseAlertIndexItem>>, int> addAlerts)
	{
		Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCaseAlertsAdditionalRegionBuffer;
		if (!this.TryGetCrossCaseAlerts(typeContactExtractorEditor, diskId, out crossCaseAlertsAdditionalRegionBuffer))
		{
			return;
		}
		PredefinedSearchEnum detectedAlertType = typeContactExtractorEditor.Item1;
		Dictionary<string, ISet<CrossCaseAlertIndexItem>> detectedSearchResultsBuffer = new Dictionary<string, ISet<CrossCaseAlertIndexItem>>();
		// An upload buffer is made only when _buffers exists. TryAddAlert skips adding to it when
		// it is null.
		Dictionary<string, ISet<CrossCaseAlertIndexItem>> uploadBuffer = (this._buffers != null) ? new Dictionary<string, ISet<CrossCaseAlertIndexItem>>() : null;
		int count = addAlerts(detectedSearchResultsBuffer, uploadBuffer, crossCaseAlertsAdditionalRegionBuffer);
		// The detected buffer is merged only when something matched, so an empty map never enters
		// _detectedAlerts.
		if (count > 0)
		{
			matchedPaths += count;
			this._detectedAlerts.AddEntry(detectedAlertType, detectedSearchResultsBuffer);
		}
		CrossCaseAlertIndex buffers = this._buffers;
		if (buffers == null)
		{
			return;
		}
		// The upload buffer is merged even when nothing matched, because it holds unfiltered
		// values.
		buffers.AddEntry(detectedAlertType, uploadBuffer);
	}

	/// <summary>
	/// Normalizes each extracted string with Item3 and counts the ones that pass the filter. For
	/// example, a contact whose Phone1 and Phone2 both normalize to keys already in the index
	/// returns 2. The other two phone fields, if null, add nothing.
	/// </summary>
	private int AddContactAlerts(Dictionary<string, ISet<CrossCaseAlertIndexItem>> detectedSearchResultsBuffer, Dictionary<string, ISet<CrossCaseAlertIndexItem>> uploadBuffer, IContact contact, Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor, Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCaseAlertsAdditionalRegionBuffer, Guid caseGuid)
	{
		int matchedPaths = 0;
		// The loop runs inside ExceptionHelper.SafeLoggedHandler. matchedPaths is returned
		// whatever the handler does, so it counts only the matches recorded before the delegate
		// ended.
		ExceptionHelper.SafeLoggedHandler((IBasicLogger)Logger, delegate
		{
			foreach (string text in typeContactExtractorEditor.Item2(contact))
			{
				if (TryAddAlert(detectedSearchResultsBuffer, uploadBuffer, typeContactExtractorEditor.Item3(text), () => this.CreateContactAlert(contact, text, caseGuid), crossCaseAlertsAdditionalRegionBuffer))
				{
					matchedPaths++;
				}
			}
		}, null, null, false);
		return matchedPaths;
	}

	private CrossCaseAlertIndexItem CreateContactAlert(IContact contact, string textCrossCaseKeyword, Guid caseGuid)
	{
		CrossCaseAlertIndexItem item = new CrossCaseAlertIndexItem
		{
			ItemType = KeyAbstractionType.Contact,
			ItemId = contact.Id
		};
		// The artifact path summary is filled in only for items of the store's own global case.
		// Items for other case guids get null.
		item.NotStoredArtifactPath = (caseGuid == this._globalCaseGuid) ? ((IArtifactRecord2)contact).NotStoredArtifactPath.Summary() : null;
		item.ProfileId = ((IOrderedItem)contact).GetProfileId();
		item.DiskId = ((IOrderedItem)contact).GetDiskId();
		item.CaseGuid = caseGuid;
		item.IsDeleted = ((IArtifactRecord2)contact).IsDeleted;
		item.TextSnippet = textCrossCaseKeyword;
		return item;
	}

	/// <summary>
	/// Same flow as AddContactAlerts, but it takes the normalized value from each hit's Region()
	/// and builds items from the hit.
	/// </summary>
	private int AddSearchAlerts(Dictionary<string, ISet<CrossCaseAlertIndexItem>> detectedSearchResultsBuffer, Dictionary<string, ISet<CrossCaseAlertIndexItem>> uploadBuffer, IEnumerable<SearchItem2> diskSearchResult, Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> typeContactExtractorEditor, Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCaseAlertsAdditionalRegionBuffer, Guid caseGuid)
	{
		int matchedPaths = 0;
		ExceptionHelper.SafeLoggedHandler((IBasicLogger)Logger, delegate
		{
			foreach (SearchItem2 diskSearchItem in diskSearchResult)
			{
				if (TryAddAlert(detectedSearchResultsBuffer, uploadBuffer, typeContactExtractorEditor.Item3(diskSearchItem.Region()), () => CreateSearchAlert(diskSearchItem, caseGuid), crossCaseAlertsAdditionalRegionBuffer))
				{
					matchedPaths++;
				}
			}
		}, null, null, false);
		return matchedPaths;
	}

	/// <summary>
	/// The hit's GetBaseId becomes ProfileId and its GetProfileId becomes DiskId. The snippet
	/// position and length come from the hit, which contact items do not set.
	/// </summary>
	private static CrossCaseAlertIndexItem CreateSearchAlert(SearchItem2 diskSearchItem, Guid caseGuid)
	{
		return new CrossCaseAlertIndexItem
		{
			ItemType = diskSearchItem.GetAbstractionType(),
			ItemId = diskSearchItem.GetPrimaryId(),
			ProfileId = diskSearchItem.GetBaseId(),
			DiskId = diskSearchItem.GetProfileId(),
			SearchItemId = diskSearchItem.Id,
			CaseGuid = caseGuid,
			TextSnippet = diskSearchItem.GetTextSnippet(),
			TextPositionInSnippet = diskSearchItem.GetTextPositionInSnippet(),
			TextLength = diskSearchItem.GetTextLength()
		};
	}

	/// <summary>
	/// Returns true only when the value is recorded as a detected alert. Empty values are rejected
	/// before any buffer is touched.
	/// </summary>
	private static bool TryAddAlert(Dictionary<string, ISet<CrossCaseAlertIndexItem>> detectedAlertsBuffer, Dictionary<string, ISet<CrossCaseAlertIndexItem>> additionalBuffer, string matchedString, Func<CrossCaseAlertIndexItem> getFoundResult, Dictionary<string, ISet<CrossCaseAlertIndexItem>> crossCaseAlertIndexBuffer)
	{
		if (string.IsNullOrEmpty(matchedString))
		{
			return false;
		}
		if (additionalBuffer != null)
		{
			// The upload buffer receives the value before the filter check, so values that are not
			// yet indexed still reach CrossCaseDatabase.
			AddAlert(additionalBuffer, matchedString, getFoundResult);
		}
		// A null filter means no filtering, so every non-empty value is treated as detected.
		if (crossCaseAlertIndexBuffer != null && !crossCaseAlertIndexBuffer.ContainsKey(matchedString))
		{
			return false;
		}
		AddAlert(detectedAlertsBuffer, matchedString, getFoundResult);
		return true;
	}

	/// <summary>
	/// getFoundResult is called each time, so a value that goes into both buffers produces two
	/// separate item objects. The set's FoundResultComparer decides which repeated items collapse
	/// into one.
	/// </summary>
	private static void AddAlert(Dictionary<string, ISet<CrossCaseAlertIndexItem>> buffer, string matchedString, Func<CrossCaseAlertIndexItem> getFoundResult)
	{
		if (!buffer.ContainsKey(matchedString))
		{
			buffer.Add(matchedString, new HashSet<CrossCaseAlertIndexItem>(CrossCaseAlertIndexItem.FoundResultComparer));
		}
		buffer[matchedString].Add(getFoundResult());
	}

	/// <summary>
	/// Writes both buffers no matter their size. Empty buffers are skipped, so repeated calls do
	/// nothing.
	/// </summary>
	public void Flush()
	{
		if (this._detectedAlerts.Count() > 0)
		{
			this.StoreIndexInCrossCaseDatabase();
		}
		if (this._buffers != null && this._buffers.Count() > 0)
		{
			this.UploadBuffers();
		}
	}

	/// <summary>
	/// matchedPaths gates only the detected store. For example, a call with 0 matches never
	/// triggers StoreIndexInCrossCaseDatabase even when more than 500 entries are buffered.
	/// </summary>
	private void FlushIfNeeded(int matchedPaths)
	{
		if (matchedPaths > 0 && this._detectedAlerts.Count() > StoreBatchSize)
		{
			this.StoreIndexInCrossCaseDatabase();
		}
		if (this._buffers != null && this._buffers.Count() > UploadBatchSize)
		{
			this.UploadBuffers();
		}
	}

	/// <summary>
	/// Takes the buffered contents through Replace(null) before writing, and writes them to
	/// _crossCase in one transaction.
	/// </summary>
	private void StoreIndexInCrossCaseDatabase()
	{
		Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> toUpload = this._detectedAlerts.Replace(null);
		using (new TimeBench((IBasicLogger)Logger, "Store Cross-case detected alerts buffer", ""))
		{
			UploadAlerts(this._crossCase, toUpload);
			// With a global case, the same items are also saved through EvidenceWriter as one
			// flattened sequence across all types and match strings.
			if (this._globalCaseGuid != Guid.Empty)
			{
				using (EvidenceWriter writer = new EvidenceWriter())
				{
					writer.SaveCrossCaseAlerts(toUpload.SelectMany((KeyValuePair<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> x) => x.Value.SelectMany((KeyValuePair<string, ISet<CrossCaseAlertIndexItem>> y) => y.Value)));
				}
			}
		}
	}

	/// <summary>
	/// Sends the unfiltered values to CrossCaseDatabase, which may be a different session from
	/// _crossCase.
	/// </summary>
	private void UploadBuffers()
	{
		Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> toUpload = this._buffers.Replace(null);
		using (new TimeBench((IBasicLogger)Logger, "Upload Cross-case detected alerts buffer", ""))
		{
			UploadAlerts(CrossCaseDatabase, toUpload);
		}
	}

	/// <summary>
	/// For each type and match string, looks up the index record by TypeId and Match, inserts the
	/// record if it is missing, then attaches the items. All of this runs inside one transaction.
	/// </summary>
	private static void UploadAlerts(IDatabaseSession database, Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> toUpload)
	{
		database.RunWithTransaction(delegate(IDbTransaction transaction)
		{
			SqlExpressionBuilder builder = database.SqlExpression;
			foreach (KeyValuePair<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> keyValuePair in toUpload)
			{
				PredefinedSearchEnum detectedAlertCategory = keyValuePair.Key;
				foreach (KeyValuePair<string, ISet<CrossCaseAlertIndexItem>> keyValuePair2 in keyValuePair.Value)
				{
					string match = keyValuePair2.Key;
					AccessMode dbAlertType = ToAccessMode(detectedAlertCategory);
					// This lookup is what lets repeated flushes of the same value add items under
					// one index record instead of creating a new record each time.
					CrossCaseAlertIndexRecord record = database.ModelHelper.FindFirst<CrossCaseAlertIndexRecord>(builder.And(builder.Equal("TypeId", (int)dbAlertType, null), builder.Equal("Match", match, null)), null);
					if (record == null)
					{
						record = new CrossCaseAlertIndexRecord();
						record.TypeId = dbAlertType;
						record.Match = match;
						record.Insert(database, transaction);
					}
					record.InsertItems(database, transaction, keyValuePair2.Value);
				}
			}
		});
	}

	/// <summary>
	/// Maps alert types onto the stored TypeId values: Email to Write, PhoneNumber to Read,
	/// IdentifierContacts to ReadWrite, and anything else to None.
	/// </summary>
	private static AccessMode ToAccessMode(PredefinedSearchEnum detectedAlertType)
	{
		switch (detectedAlertType)
		{
		case PredefinedSearchEnum.Email:
			return AccessMode.Write;
		case PredefinedSearchEnum.PhoneNumber:
			return AccessMode.Read;
		case PredefinedSearchEnum.IdentifierContacts:
			return AccessMode.ReadWrite;
		}
		return AccessMode.None;
	}

	/// <summary>
	/// Reverses ToAccessMode for Read and Write. Every other value, including ReadWrite and None,
	/// maps to IdentifierContacts.
	/// </summary>
	public static PredefinedSearchEnum ToPredefinedSearch(AccessMode alertType)
	{
		if (alertType == AccessMode.Read)
		{
			return PredefinedSearchEnum.PhoneNumber;
		}
		if (alertType == AccessMode.Write)
		{
			return PredefinedSearchEnum.Email;
		}
		return PredefinedSearchEnum.IdentifierContacts;
	}

	public void Commit()
	{
	}

	/// <summary>
	/// Deletes the index items and alert item records tied to this profile's Id.
	/// </summary>
	public void Apply(IProfile profile)
	{
		CrossCaseAlertIndexRecord.DeleteItemsByProfile(((IKeyAbstraction)profile).Id);
		AlertItemRecord.DeleteRecordsById(((IKeyAbstraction)profile).Id);
	}

	/// <summary>
	/// Deletes index items and alert records by profileId and itemType.
	/// </summary>
	public void SetRange(int diskId, int profileId, KeyAbstractionType itemType)
	{
		CrossCaseAlertIndexRecord.DeleteItemsByOriginalItem(profileId, itemType);
		AlertItemRecord.DeleteByKeyType(profileId, itemType);
	}

	/// <summary>
	/// The order of this list sets the order in which AddKey processes types: phone, then e-mail,
	/// then identifier.
	/// </summary>
	static CrossCaseAlertStore()
	{
		_predefinedSearchesForCrossCaseFeatures = new List<Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>>>
		{
			new Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>>(PredefinedSearchEnum.PhoneNumber, GetPhoneNumbers, (string x) => TextHelpers.SanitizeText(x, 1)),
			new Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>>(PredefinedSearchEnum.Email, GetEmails, (string x) => (x == null) ? null : x.ToLowerInvariant()),
			new Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>>(PredefinedSearchEnum.IdentifierContacts, GetIdentifiers, NormalizeIdentifier)
		};
		// This is a deferred LINQ query over the static list, evaluated again on each enumeration.
		// It yields PhoneNumber and Email.
		_availablePredefinedSearches = _predefinedSearchesForCrossCaseFeatures.Select((Tuple<PredefinedSearchEnum, Func<IContact, IEnumerable<string>>, Func<string, string>> x) => x.Item1).Where((PredefinedSearchEnum x) => x != PredefinedSearchEnum.IdentifierContacts);
	}
}
