/*
 * A search request is stored as a row in the SearchRequest table through the EntityBase hooks,
 * which pair a field list with a value list. Both constructors and the database reader build a
 * SearchTerms description. They hand it a deferred provider of the search values, which are worked
 * out once and then cached. The static lookups load requests by id, key or case. The instance
 * methods insert the request and its SearchItem2 rows in one transaction, bump the result count
 * and build indexes. DeleteByDiskId removes one disk's items from every request, deleting requests
 * left with no items and recounting the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EvidenceCenter.Base.Search;
using EvidenceCenter.Database;

// ReSharper disable once CheckNamespace

public sealed class SearchRequest : EntityBase<SearchRequest>, ISearchCriteria, IKeyAbstraction
{
	public const string SearchRequestTableName = "SearchRequest";
	/// <summary>
	/// Only GetByCaseId uses this column name; the stored field list spells "CaseId" out as a
	/// literal.
	/// </summary>
	private const string CaseIdColumn = "CaseId";
	/// <summary>
	/// Used by ParseSearchTypes; FormatPredefinedSearchTypes joins with the same comma as a
	/// literal, so the two must stay in step.
	/// </summary>
	private const char Separator = ',';
	private int caseId;
	private SearchType kind;
	private List<PredefinedSearchEnum> predefinedSearchTypes;
	private string text;
	private DateTime createdTime;
	private DateTime updatedTime;
	private Guid guid;
	/// <summary>
	/// Exposed as MaxResults and stored as FoundResultsCount; InsertItems and RemoveItemsAndRecount
	/// use it as a running count of stored items.
	/// </summary>
	private int foundResultsCount;
	private SearchTerms searchResultItem;
	/// <summary>
	/// Cache filled by the first BuildSearchValues call; no setter clears it, so values computed
	/// before Kind or text change are kept.
	/// </summary>
	private IReadOnlyCollection<string> searchValues;

	/// <summary>
	/// Every repository and expression-builder call in this class goes through this one session.
	/// </summary>
	private static IDatabaseSession GetSession()
	{
		return SearchQueries.DefaultContext;
	}

	private static SqlRepository GetRepository()
	{
		return GetSession().ModelHelper;
	}

	private static SqlExpressionBuilder GetExpressionBuilder()
	{
		return GetSession().SqlExpression;
	}

	public int GetCaseId()
	{
		return caseId;
	}

	public void SetCaseId(int value)
	{
		caseId = value;
	}

	public SearchType Kind
	{
		get { return kind; }
		set { kind = value; }
	}

	public List<PredefinedSearchEnum> PredefinedSearches => predefinedSearchTypes;

	public void SetPredefinedSearchTypes(List<PredefinedSearchEnum> value)
	{
		predefinedSearchTypes = value;
	}

	public string GetText()
	{
		return text;
	}

	public void SetText(string value)
	{
		text = value;
	}

	public DateTime GetCreatedTime()
	{
		return createdTime;
	}

	public void SetCreatedTime(DateTime value)
	{
		createdTime = value;
	}

	public DateTime GetUpdatedTime()
	{
		return updatedTime;
	}

	public void SetUpdatedTime(DateTime value)
	{
		updatedTime = value;
	}

	public Guid GetGuid()
	{
		return guid;
	}

	public void SetGuid(Guid value)
	{
		guid = value;
	}

	public int MaxResults
	{
		get { return foundResultsCount; }
		set { foundResultsCount = value; }
	}

	public SearchTerms GetSearchResultItem()
	{
		return searchResultItem;
	}

	public void SetSearchResultItem(SearchTerms value)
	{
		searchResultItem = value;
	}

	/// <summary>
	/// Computes the values on the first call, sorts them with the default string comparer, and
	/// returns the same list afterwards; a Word request for "abc" yields ["abc"].
	/// </summary>
	public IReadOnlyCollection<string> BuildSearchValues()
	{
		if (searchValues != null)
		{
			return searchValues;
		}
		var number = CollectSearchValues(Kind, PredefinedSearches, GetText());
		number.Sort();
		searchValues = number;
		return searchValues;
	}

	public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Aggregate;

	/// <summary>
	/// Yields a value only when exactly one type is selected; [Email, Url] or an empty list gives
	/// None.
	/// </summary>
	public PredefinedSearchEnum PredefinedSearch =>
		PredefinedSearches != null && PredefinedSearches.Count == 1
			? PredefinedSearches.Single()
			: PredefinedSearchEnum.None;

	/// <summary>
	/// Stores the types as their integer values joined by commas with no spaces; null becomes an
	/// empty string, which ParseSearchTypes reads back as an empty list rather than null.
	/// </summary>
	private string FormatPredefinedSearchTypes()
	{
		return (PredefinedSearches == null) ? string.Empty : string.Join(",", from x in PredefinedSearches select (int) x);
	}

	public override string TableName => "SearchRequest";
	public override DbGroup DbGroup => DbGroup.Aggregate;

	/// <summary>
	/// The eight names must stay in the same order as the eight values in GetSpecificValuesToStore.
	/// </summary>
	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		return new string[8]
		{
			"CaseId", "Guid", "SearchType", "PredefinedSearchTypes", "Text", "CreatedTime", "UpdatedTime",
			"FoundResultsCount"
		};
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// Guid and Kind are written as strings so InitializeSpecificByReader can read them back
		// with TryParse.
		return new object[8]
		{
			GetCaseId(), GetGuid().ToString(), Kind.ToString(), FormatPredefinedSearchTypes(), GetText(),
			GetCreatedTime(), GetUpdatedTime(), MaxResults
		};
	}

	public SearchRequest()
	{
	}

	/// <summary>
	/// A new request gets a fresh Guid and the current session id as its case id; DateTime.Now is
	/// read twice, so the two times can differ slightly.
	/// </summary>
	public SearchRequest(SearchType searchType, List<PredefinedSearchEnum> predefinedTypes, string searchText)
		: this(Guid.NewGuid(), AppServices.CurrentSessionId, searchType, predefinedTypes, searchText, DateTime.Now,
			DateTime.Now)
	{
	}

	public SearchRequest(Guid requestGuid, int requestCaseId, SearchType searchType,
		List<PredefinedSearchEnum> predefinedTypes, string searchText, DateTime created,
		DateTime updated)
	{
		SetGuid(requestGuid);
		SetCaseId(requestCaseId);
		Kind = searchType;
		SetPredefinedSearchTypes(predefinedTypes);
		SetText(searchText);
		SetCreatedTime(created);
		SetUpdatedTime(updated);
		// The lambda defers BuildSearchValues; only the Word, Regexp and Predefined branches of
		// CreateSearchTerms call it, so file-based requests do not read their file here.
		SetSearchResultItem(CreateSearchTerms(searchType, () => BuildSearchValues(), searchText));
	}

	protected override SearchRequest InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
		object additionalArg)
	{
		// If a stored value fails to parse, Kind and the Guid keep whatever they held before,
		// their defaults on a fresh instance.
		if (Enum.TryParse(DataReaderExtensions2.GetString(reader, "SearchType"), out SearchType searchType))
		{
			Kind = searchType;
		}

		if (Guid.TryParse(DataReaderExtensions2.GetString(reader, "Guid"), out Guid parsedGuid))
		{
			SetGuid(parsedGuid);
		}

		SetPredefinedSearchTypes(ParseSearchTypes(DataReaderExtensions2.GetString(reader, "PredefinedSearchTypes")));
		SetCaseId(DataReaderExtensions2.GetInt(reader, "CaseId"));
		SetText(DataReaderExtensions2.GetString(reader, "Text"));
		SetCreatedTime(DataReaderExtensions2.GetDateTime(reader, "CreatedTime"));
		SetUpdatedTime(DataReaderExtensions2.GetDateTime(reader, "UpdatedTime"));
		MaxResults = DataReaderExtensions2.GetInt(reader, "FoundResultsCount");
		// Runs last because it reads Kind and the text set just above.
		SetSearchResultItem(CreateSearchTerms(Kind, () => BuildSearchValues(), GetText()));
		return this;
	}

	/// <summary>
	/// FileShare.ReadWrite lets the file be read while another process holds it open for writing;
	/// splitting on both '\r' and '\n' turns "a\r\nb" into "a", "", "b", so callers drop empty
	/// entries.
	/// </summary>
	private static IEnumerable<string> ReadFileLines(string path)
	{
		IEnumerable<string> result;
		using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
			using (var streamReader = new StreamReader(fileStream))
			{
				result = streamReader.ReadToEnd().Split(new[] {'\r', '\n'});
			}
		}

		return result;
	}

	private static List<string> RemoveEmpty(IEnumerable<string> lines)
	{
		return lines.Where(line => !string.IsNullOrEmpty(line)).ToList();
	}

	/// <summary>
	/// Returns an empty list for None, for empty text, or when the named file does not exist. For
	/// Predefined, each type maps to its resource key, and None maps to an empty string that is
	/// kept. A null type list with Predefined throws from Select.
	/// </summary>
	private static List<string> CollectSearchValues(SearchType searchType,
		IReadOnlyCollection<PredefinedSearchEnum> predefinedTypes, string searchText)
	{
		List<string> list = new List<string>();
		switch (searchType)
		{
			case SearchType.Word:
				if (!string.IsNullOrEmpty(searchText))
				{
					list = new List<string> {searchText};
				}

				break;
			case SearchType.File:
				if (!File.Exists(searchText))
				{
					break;
				}

				list = RemoveEmpty(ReadFileLines(searchText));
				break;
			case SearchType.RegexpFromFile:
				if (!File.Exists(searchText))
				{
					break;
				}

				list = ReadFileLines(searchText).Where(line => !string.IsNullOrEmpty(line)).ToList();
				break;
			case SearchType.Predefined:
				list = predefinedTypes.Select(GetResourceKey).ToList();
				break;
			case SearchType.Regexp:
			{
				if (!string.IsNullOrEmpty(searchText))
				{
					list.Add(searchText);
				}

				break;
			}
		}

		// Removes repeats while keeping first-seen order; file lines "x", "y", "x" become "x",
		// "y".
		return list.Distinct().ToList();
	}

	private static SearchTerms CreateSearchTerms(SearchType searchType,
		Func<IReadOnlyCollection<string>> valuesProvider, string searchText)
	{
		// Empty text returns a blank SearchTerms before the switch, so only a non-empty text with
		// None reaches the exception below.
		if (string.IsNullOrEmpty(searchText) && searchType != SearchType.Predefined)
		{
			return new SearchTerms(string.Empty);
		}

		switch (searchType)
		{
			case SearchType.Word:
				return new SearchTerms("Properties_Resources_SearchByWord0", searchText, valuesProvider());
			case SearchType.File:
				// File-based searches show only the file name and pass no values, so the file is
				// not read.
				return new SearchTerms("Properties_Resources_SearchByWordsFromFile0", Path.GetFileName(searchText),
					null);
			case SearchType.Regexp:
				return new SearchTerms("Properties_Resources_SearchByRegex0", searchText, valuesProvider());
			case SearchType.RegexpFromFile:
				return new SearchTerms("Properties_Resources_SearchByRegexFromFile0", Path.GetFileName(searchText),
					null);
			case SearchType.Predefined:
				return new SearchTerms(valuesProvider());
			case SearchType.None:
				break;
		}

		throw new ArgumentException("There is nonexistent search type in creating SearchResultItem.");
	}

	/// <summary>
	/// Unlike BuildSearchValues, this path neither caches nor sorts the values.
	/// </summary>
	public static SearchTerms CreateResultItem(SearchType searchType,
		IReadOnlyCollection<PredefinedSearchEnum> predefinedTypes, string searchText)
	{
		return CreateSearchTerms(searchType, () => CollectSearchValues(searchType, predefinedTypes, searchText),
			searchText);
	}

	public static string GetLocalizedResult(SearchType searchType,
		IReadOnlyCollection<PredefinedSearchEnum> predefinedTypes, string searchText,
		Func<string, string> transform)
	{
		return CreateResultItem(searchType, predefinedTypes, searchText).Format(transform);
	}

	/// <summary>
	/// Maps each type to a resource key; None gives an empty string, and any value without a case
	/// throws ArgumentException.
	/// </summary>
	public static string GetResourceKey(PredefinedSearchEnum searchEnum)
	{
		switch (searchEnum)
		{
			case PredefinedSearchEnum.BitcoinAddress:
				return "Properties_Resources_BitcoinAddressField";
			case PredefinedSearchEnum.CreditCard:
				return "Properties_Terms_CreditCards";
			case PredefinedSearchEnum.CountryNames:
				return "Properties_Resources_Countries";
			case PredefinedSearchEnum.Email:
				return "Properties_Resources_EmailAddresses";
			case PredefinedSearchEnum.HumanNames:
				return "Properties_Resources_HumanNames";
			case PredefinedSearchEnum.IpAddress:
				return "Properties_Resources_IpAddresses";
			case PredefinedSearchEnum.MacAddress:
				return "Properties_Resources_MacAddresses";
			case PredefinedSearchEnum.LocationWords:
				return "Properties_Resources_LocationWords";
			case PredefinedSearchEnum.PostalCode:
				return "Properties_Resources_PostalCodes";
			case PredefinedSearchEnum.PhoneNumber:
				return "Properties_Resources_PhoneNumbers";
			case PredefinedSearchEnum.RuPassport:
				return "Properties_Resources_RussianPassports";
			case PredefinedSearchEnum.RuTaxpayerId:
				return "Properties_Resources_RussianTaxpayerIds";
			case PredefinedSearchEnum.RuSnils:
				return "Properties_Resources_SnilsNumbers";
			case PredefinedSearchEnum.USASocialSecurityNumber:
				return "Properties_Resources_Ssns";
			case PredefinedSearchEnum.SuspiciousWords:
				return "Properties_Resources_SuspiciousWords";
			case PredefinedSearchEnum.SearchEnginesResults:
				return "Properties_Resources_SearchEnginesResults";
			case PredefinedSearchEnum.TimeWords:
				return "Properties_Resources_TimeWords";
			case PredefinedSearchEnum.VideoLink:
				return "Properties_Resources_VideoLinks";
			case PredefinedSearchEnum.Filepath:
				return "Properties_Resources_WindowsFullPaths";
			case PredefinedSearchEnum.DisposableEmails:
				return "Properties_Resources_DisposableEmails";
			case PredefinedSearchEnum.CityNames:
				return "Properties_Resources_CityNames";
			case PredefinedSearchEnum.DateTime:
				return "Properties_Resources_DatesAndTimes";
			case PredefinedSearchEnum.BadWords:
				return "Properties_Resources_BadWords";
			case PredefinedSearchEnum.Url:
				return "Properties_Terms_Urls";
			case PredefinedSearchEnum.DatingSites:
				return "Properties_Terms_DatingSites";
			case PredefinedSearchEnum.P2PApplications:
				return "Properties_Terms_P2PApplications";
			case PredefinedSearchEnum.CloudApplications:
				return "Properties_Terms_CloudApplications";
			case PredefinedSearchEnum.AdultSites:
				return "Properties_Terms_AdultSites";
			case PredefinedSearchEnum.SocialNetworks:
				return "Properties_Terms_SocialNetworks";
			case PredefinedSearchEnum.ChildPorn:
				return "Properties_Resources_ChildPorn";
			case PredefinedSearchEnum.SteganographyApps:
				return "Properties_Resources_SteganographyApps";
			case PredefinedSearchEnum.None:
				return string.Empty;
			default:
				throw new ArgumentException(
					$"There is nonexistent predefined search type '{searchEnum}' in creating SearchResultItem.");
		}
	}

	/// <summary>
	/// Parts that are not integers are dropped, so "3,x,5" yields the types cast from 3 and 5;
	/// integers with no named member are still cast.
	/// </summary>
	public static List<PredefinedSearchEnum> ParseSearchTypes(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return new List<PredefinedSearchEnum>();
		}

		return value.Split(Separator)
			.Where(part => int.TryParse(part, out _))
			.Select(part =>
			{
				int.TryParse(part, out var parsed);
				return (PredefinedSearchEnum) parsed;
			})
			.ToList();
	}

	/// <summary>
	/// After the parameterless constructor the search item stays null until it is set or read from
	/// a reader.
	/// </summary>
	public string TransformQuery(Func<string, string> transform)
	{
		return GetSearchResultItem().Format(transform);
	}

	public static SearchRequest GetById(int id)
	{
		return GetRepository().FindById<SearchRequest>(id, null);
	}

	internal static SearchRequest GetByKey(IDbTransaction transaction, string key)
	{
		// Returns the first matching request or null; with a null transaction a null connection is
		// passed.
		return GetRepository().SelectPageQuery<SearchRequest>(0, null, 1, key, null, transaction?.Connection).FirstOrDefault();
	}

	public static IReadOnlyCollection<SearchRequest> GetByCaseId(int requestCaseId)
	{
		return GetRepository()
			.EnumerateByQuery<SearchRequest>(GetExpressionBuilder().Equal(CaseIdColumn, requestCaseId, null), null,
				null)
			.ToList();
	}

	public void SaveInTransaction()
	{
		GetSession().RunWithTransaction(Insert);
	}

	internal void Insert(IDbTransaction transaction)
	{
		GetRepository().InsertEnumerableInTransaction(transaction, new[] {this});
	}

	/// <summary>
	/// Null or empty input returns before any transaction is opened.
	/// </summary>
	public void AddItems(IReadOnlyCollection<SearchItem2> items)
	{
		if (items != null && items.Any())
		{
			GetSession().RunWithTransaction(transaction => InsertItems(transaction, items));
		}
	}

	internal void InsertItems(IDbTransaction transaction, IReadOnlyCollection<SearchItem2> items)
	{
		if (items == null)
		{
			return;
		}

		if (!items.Any())
		{
			return;
		}

		// Each item is stamped with this request's Id before insertion so the rows refer to it.
		using (var enumerator = items.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				enumerator.Current.SetSearchRequestId(Id);
			}
		}

		GetRepository().InsertEnumerableInTransaction(transaction, items);
		// For example, a count of 10 plus 3 new items becomes 13; the request row is then written
		// again with the new count and time before the indexes are built in the same transaction.
		MaxResults = MaxResults + items.Count;
		SetUpdatedTime(DateTime.Now);
		GetRepository().InsertEntityInTransaction(transaction, this);
		using (var indexWriter = new SearchIndexWriter(transaction))
		{
			indexWriter.BuildIndexes(this, items);
		}
	}

	public static void DeleteByDiskId(int diskId)
	{
		var results = new List<SearchRequest>();
		// The DiskId condition is applied to SearchItem rows, combined with each request's own id
		// in RemoveItemsAndRecount.
		var dbWhereOperator = GetExpressionBuilder().Equal("DiskId", diskId, null);
		GetSession().RunWithTransaction(transaction =>
		{
			// Walks every stored request inside one transaction; requests returned as emptied are
			// deleted together by Id at the end.
			foreach (var request in GetRepository()
				.EnumerateByQuery<SearchRequest>(string.Empty, null, transaction.Connection))
			{
				var emptied = request.RemoveItemsAndRecount(transaction, dbWhereOperator);
				if (emptied != null)
				{
					results.Add(emptied);
				}
			}

			if (results.Count > 0)
			{
				GetRepository().DeleteByKeysInTransaction(transaction, "SearchRequest", "Id", results);
			}
		});
	}

	/// <summary>
	/// Returns this request only when its items for the condition were deleted and none remain; it
	/// returns null when nothing matched or items remain. For example, 5 items with 2 on the disk
	/// leaves 3, and FoundResultsCount is rewritten to 3 if it differed.
	/// </summary>
	private SearchRequest RemoveItemsAndRecount(IDbTransaction transaction, string condition)
	{
		var value = GetExpressionBuilder().Equal("SearchRequestId", Id, null);
		var value2 = GetExpressionBuilder().And(condition, value);
		if (GetRepository().DeleteWhere(transaction, "SearchItem", value2) == 0)
		{
			return null;
		}

		// Counts by request id alone, after the delete, so the result is the number of items left.
		var num = GetRepository().CountWithQuery<SearchItem2>(value, transaction.Connection);
		if (num == 0)
		{
			return this;
		}

		if (MaxResults != num)
		{
			MaxResults = num;
			GetRepository().InsertFieldValues(transaction, this, new[] {"FoundResultsCount"},
				new object[] {MaxResults});
		}

		return null;
	}
}
