/*
 * Represents one search hit as a database row: the matched text, its snippet and positions, where
 * the hit came from and when, plus a link to the item it points at. Saving goes through
 * GetSpecificFieldsToStore and GetSpecificValuesToStore, which append column names and values in
 * matching order after the base class's own. Loading goes through InitializeSpecificByReader,
 * which reads the same columns by name and then hands off to the base class. The linked item is an
 * IKeyAbstraction, either passed to the constructor or built on first request from the stored
 * type, primary id and base id. A nested comparer defines equality over a subset of fields for
 * hashed collections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Search;
using EvidenceCenter.Database;

public class SearchItem2 : ProfileRecord2<SearchItem2>, IOkatoLocation, IKeyAbstraction, ISearchResult, IDatabaseItem2, IAttachmentHolder
{
	/// <summary>
	/// Besides naming a column, this value is returned by TableName as the table name.
	/// </summary>
	public const string SearchItemColumn = "SearchItem";
	public const string ProfileTypeColumn = "ProfileType";
	public const string PrimaryIdColumn = "PrimaryId";
	public const string DataSourceNameColumn = "DataSourceName";
	public const string HistoryTypeColumn = "HistoryType";
	public const string TimeLocalColumn = "TimeLocal";
	public const string TimeUtcColumn = "TimeUTC";
	public const string SearchRequestIdColumn = "SearchRequestId";
	public const string TextSnippetColumn = "TextSnippet";
	public const string PredefinedTypeColumn = "PredefinedType";
	public const string FieldNameColumn = "FieldName";
	public const string KeyAbstractionTypeColumn = "KeyAbstractionType";
	public const string TextPositionInSnippetColumn = "TextPositionInSnippet";
	public const string TextPositionInSourceFieldColumn = "TextPositionInSourceField";
	public const string TextLengthColumn = "TextLength";
	public const string MatchedTextColumn = "MatchedText";
	public const string UrlSchemeColumn = "UrlScheme";
	public const string PostalCodeCountryTypeColumn = "PostalCodeCountryType";
	public const string PassportObtainingRegionColumn = "PassportObtainingRegion";
	public const string SearchEngineSearchTermColumn = "SearchEngineSearchTerm";

	/// <summary>
	/// Assigned once in the static constructor and shared by all callers of GetComparer; the
	/// comparer holds no state.
	/// </summary>
	private static readonly IEqualityComparer<SearchItem2> comparer;

	private int primaryIdField;
	private KeyAbstractionType keyAbstractionTypeField;
	private int searchRequestIdField;
	private string textSnippetField;
	private string matchedTextField;
	private int textPositionInSnippetField;
	private int textPositionInSourceFieldField;
	private int textLengthField;
	private string urlSchemeField;
	private ItemState postalCodeCountryTypeField;
	private Okato passportObtainingRegionField;
	private string searchEngineSearchTermField;
	private PredefinedSearchEnum predefinedTypeField;
	private string dataSourceNameField;
	private DateTime timeLocalField;
	private DateTime timeUTCField;
	private string fieldName;
	private HistoryType historyTypeField;
	/// <summary>
	/// Cache for GetKeyAbstraction, null until the constructor or the first call fills it; later
	/// changes to the stored type or id do not refresh it.
	/// </summary>
	private IKeyAbstraction keyAbstraction;

	public static IEqualityComparer<SearchItem2> GetComparer()
	{
		return comparer;
	}

	public int GetPrimaryId()
	{
		return this.primaryIdField;
	}

	public void SetPrimaryId(int value)
	{
		this.primaryIdField = value;
	}

	public KeyAbstractionType GetAbstractionType()
	{
		return this.keyAbstractionTypeField;
	}

	/// <summary>
	/// These explicit interface members forward to the public accessors, so ItemId and the primary
	/// id share one field.
	/// </summary>
	int IDatabaseItem2.ItemId { get => GetPrimaryId(); set => SetPrimaryId(value); }

	KeyAbstractionType IDatabaseItem2.ItemType => GetAbstractionType();

	IKeyAbstraction IDatabaseItem2.KeyAbstraction => GetKeyAbstraction();

	public void SetAbstractionType(KeyAbstractionType value)
	{
		this.keyAbstractionTypeField = value;
	}

	public int Level()
	{
		return this.searchRequestIdField;
	}

	public void SetSearchRequestId(int value)
	{
		this.searchRequestIdField = value;
	}

	public string GetTextSnippet()
	{
		return this.textSnippetField;
	}

	public void SetTextSnippet(string value)
	{
		this.textSnippetField = value;
	}

	public string Region()
	{
		return this.matchedTextField;
	}

	public void SetMatchedText(string value)
	{
		this.matchedTextField = value;
	}

	public int GetTextPositionInSnippet()
	{
		return this.textPositionInSnippetField;
	}

	public void SetTextPositionInSnippet(int value)
	{
		this.textPositionInSnippetField = value;
	}

	public int GetTextPositionInSourceField()
	{
		return this.textPositionInSourceFieldField;
	}

	public void SetTextPositionInSourceField(int value)
	{
		this.textPositionInSourceFieldField = value;
	}

	public int GetTextLength()
	{
		return this.textLengthField;
	}

	/// <summary>
	/// Because of "new", this hides the base SetDiskId only for calls made through a SearchItem2
	/// reference; it writes the text length field, and InitializeSpecificByReader calls it for the
	/// TextLength column.
	/// </summary>
	public new void SetDiskId(int value)
	{
		this.textLengthField = value;
	}

	public string Locality()
	{
		return this.urlSchemeField;
	}

	public void SetLocality(string value)
	{
		this.urlSchemeField = value;
	}

	public ItemState Code()
	{
		return this.postalCodeCountryTypeField;
	}

	public void SetCode(ItemState value)
	{
		this.postalCodeCountryTypeField = value;
	}

	public Okato Okato()
	{
		return this.passportObtainingRegionField;
	}

	public void SetOkato(Okato value)
	{
		this.passportObtainingRegionField = value;
	}

	public string District()
	{
		return this.searchEngineSearchTermField;
	}

	public void SetDistrict(string value)
	{
		this.searchEngineSearchTermField = value;
	}

	public PredefinedSearchEnum GetPredefinedType()
	{
		return this.predefinedTypeField;
	}

	public void SetPredefinedType(PredefinedSearchEnum value)
	{
		this.predefinedTypeField = value;
	}

	public string GetDataSourceName()
	{
		return this.dataSourceNameField;
	}

	public void SetDataSourceName(string value)
	{
		this.dataSourceNameField = value;
	}

	public DateTime GetTimeLocal()
	{
		return this.timeLocalField;
	}

	public void SetTimeLocal(DateTime value)
	{
		this.timeLocalField = value;
	}

	public DateTime GetTimeUtc()
	{
		return this.timeUTCField;
	}

	public void SetTimeUtc(DateTime value)
	{
		this.timeUTCField = value;
	}

	public string GetFieldName()
	{
		return this.fieldName;
	}

	public void SetFieldName(string value)
	{
		this.fieldName = value;
	}

	public HistoryType GetHistoryType()
	{
		return this.historyTypeField;
	}

	public void SetHistoryType(HistoryType value)
	{
		this.historyTypeField = value;
	}

	/// <summary>
	/// The base id is the profile id kept by ProfileRecord2; GetKeyAbstraction passes it as the
	/// version argument to CreateKeyAbstraction.
	/// </summary>
	public int GetBaseId()
	{
		return base.GetProfileId();
	}

	public void SetBaseId(int value)
	{
		base.SetProfileId(value);
	}

	/// <summary>
	/// Zero and negative ids count as absent, including the default 0 of an instance made by the
	/// parameterless constructor.
	/// </summary>
	public bool HasPrimaryId()
	{
		return GetPrimaryId() > 0;
	}

	/// <summary>
	/// Always SearchItem, describing this record itself, while GetAbstractionType returns the
	/// stored type of the linked item.
	/// </summary>
	public KeyAbstractionType KeyAbstractionType
	{
		get { return KeyAbstractionType.SearchItem; }
	}

	/// <summary>
	/// Yields exactly one element, and enumerating may trigger the lazy build in GetKeyAbstraction.
	/// </summary>
	public IEnumerable<IKeyAbstraction> EnumerateKeyAbstractions()
	{
		yield return GetKeyAbstraction();
	}

	public IKeyAbstraction GetKeyAbstraction()
	{
		// The first call builds and caches the abstraction and later calls reuse it; if
		// CreateKeyAbstraction returns null, nothing is cached and the build repeats on the next
		// call.
		return this.keyAbstraction ?? (this.keyAbstraction = CreateKeyAbstraction(GetAbstractionType(), GetPrimaryId(), GetBaseId()));
	}

	public override string TableName
	{
		get { return SearchItemColumn; }
	}

	public override DbGroup DbGroup
	{
		get { return DbGroup.Aggregate; }
	}

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// Order must match GetSpecificValuesToStore one to one; SecondaryId and DataSourceId have
		// no constants and are paired with literal zeros.
		return base.GetSpecificFieldsToStore(dbEngine)
			.Concat(new[] { PrimaryIdColumn, "SecondaryId", "DataSourceId", DataSourceNameColumn, HistoryTypeColumn, TimeLocalColumn, TimeUtcColumn, SearchRequestIdColumn,
				TextSnippetColumn, PredefinedTypeColumn, FieldNameColumn, KeyAbstractionTypeColumn, TextPositionInSnippetColumn, TextPositionInSourceFieldColumn, TextLengthColumn, MatchedTextColumn, UrlSchemeColumn, PostalCodeCountryTypeColumn, PassportObtainingRegionColumn, SearchEngineSearchTermColumn });
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// Matched by position with the field list: Level() fills SearchRequestId, Region()
		// MatchedText, Locality() UrlScheme, Code() PostalCodeCountryType, Okato()
		// PassportObtainingRegion, District() SearchEngineSearchTerm.
		return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { GetPrimaryId(), 0, 0, GetDataSourceName(), GetHistoryType(), GetTimeLocal(), GetTimeUtc(), Level(), GetTextSnippet(), GetPredefinedType(), GetFieldName(), GetAbstractionType(), GetTextPositionInSnippet(), GetTextPositionInSourceField(), GetTextLength(), Region(), Locality(), Code(), Okato(), District() });
	}

	/// <summary>
	/// Leaves keyAbstraction null, so after loading it is built lazily from the type and ids read
	/// from the row.
	/// </summary>
	[Obsolete("Used only by ORM")]
	public SearchItem2() { }

	public SearchItem2(IKeyAbstraction keyAbstraction)
	{
		// Caching the given instance makes GetKeyAbstraction return it unchanged; the type and id
		// are copied so they are written to the row. A null argument throws at the next line,
		// after the cache was already set.
		this.keyAbstraction = keyAbstraction;
		SetAbstractionType(keyAbstraction.KeyAbstractionType);
		SetPrimaryId(keyAbstraction.Id);
	}

	protected override SearchItem2 InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// Columns are read by name, so reader column order does not matter; SecondaryId and
		// DataSourceId are written but never read back.
		SetPrimaryId(DataReaderExtensions2.GetInt(reader, PrimaryIdColumn));
		SetDataSourceName(DataReaderExtensions2.GetString(reader, DataSourceNameColumn));
		SetHistoryType((HistoryType)DataReaderExtensions2.GetInt(reader, HistoryTypeColumn));
		SetTimeLocal(DataReaderExtensions2.GetDateTime(reader, TimeLocalColumn));
		SetTimeUtc(DataReaderExtensions2.GetDateTime(reader, TimeUtcColumn));
		SetSearchRequestId(DataReaderExtensions2.GetInt(reader, SearchRequestIdColumn));
		SetTextSnippet(DataReaderExtensions2.GetString(reader, TextSnippetColumn));
		SetPredefinedType((PredefinedSearchEnum)DataReaderExtensions2.GetInt(reader, PredefinedTypeColumn));
		SetFieldName(DataReaderExtensions2.GetString(reader, FieldNameColumn));
		// The cast through ushort keeps only the low 16 bits before the enum conversion, so a
		// stored 65537 becomes 1.
		SetAbstractionType((KeyAbstractionType)(ushort)DataReaderExtensions2.GetInt(reader, KeyAbstractionTypeColumn));
		SetMatchedText(DataReaderExtensions2.GetString(reader, MatchedTextColumn));
		SetLocality(DataReaderExtensions2.GetString(reader, UrlSchemeColumn));
		SetCode((ItemState)DataReaderExtensions2.GetInt(reader, PostalCodeCountryTypeColumn));
		SetOkato((EvidenceCenter.Base.Search.Okato)DataReaderExtensions2.GetInt(reader, PassportObtainingRegionColumn));
		SetTextPositionInSnippet(DataReaderExtensions2.GetInt(reader, TextPositionInSnippetColumn));
		SetTextPositionInSourceField(DataReaderExtensions2.GetInt(reader, TextPositionInSourceFieldColumn));
		// This is the hiding SetDiskId declared above, so the TextLength value lands in the text
		// length field.
		SetDiskId(DataReaderExtensions2.GetInt(reader, TextLengthColumn));
		SetDistrict(DataReaderExtensions2.GetString(reader, SearchEngineSearchTermColumn));

		// Base fields are read after the specific ones, and the base result is what the caller
		// receives.
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public void Register()
	{
		// Inserts this single record by wrapping it in a one-element array for the default
		// context's model helper.
		SearchQueries.DefaultContext.ModelHelper.InsertEnumerable(new SearchItem2[] { this });
	}

	public static IKeyAbstraction CreateKeyAbstraction(KeyAbstractionType keyAbstractionType, int itemId, int keyAbstractionVersion)
	{
		// In GetKeyAbstraction the version argument receives the base id.
		return AppServices.FeatureCatalog.Create(keyAbstractionType, itemId, keyAbstractionVersion);
	}

	static SearchItem2()
	{
		comparer = new SearchItemComparer();
	}

	private sealed class SearchItemComparer : IEqualityComparer<SearchItem2>
	{
		public bool Equals(SearchItem2 x, SearchItem2 y)
		{
			// Also covers both arguments being null.
			if (ReferenceEquals(x, y))
			{
				return true;
			}

			if (x == null || y == null)
			{
				return false;
			}

			// Runtime types must match exactly, so an instance of a derived type never equals a
			// plain SearchItem2.
			if (x.GetType() != y.GetType())
			{
				return false;
			}

			// Only these six values take part; times, matched text, positions and source name are
			// ignored. The casts reach the DiskBackedEntity GetDiskId, and string.Equals treats
			// two null strings as equal.
			return x.GetPrimaryId() == y.GetPrimaryId()
				&& x.GetBaseId() == y.GetBaseId()
				&& string.Equals(x.GetTextSnippet(), y.GetTextSnippet())
				&& x.GetPredefinedType() == y.GetPredefinedType()
				&& ((DiskBackedEntity<SearchItem2>)x).GetDiskId() == ((DiskBackedEntity<SearchItem2>)y).GetDiskId()
				&& string.Equals(x.GetFieldName(), y.GetFieldName());
		}

		public int GetHashCode(SearchItem2 obj)
		{
			unchecked
			{
				// Uses the same six values as Equals, so equal items get equal hashes; unchecked
				// lets the multiplications wrap on overflow. For primary id 2 and base id 5: 2 *
				// 397 = 794, then 794 ^ 5 = 799. Null strings contribute 0.
				var hashCode = obj.GetPrimaryId();
				hashCode = (hashCode * 397) ^ obj.GetBaseId();
				hashCode = (hashCode * 397) ^ (obj.GetTextSnippet() != null ? obj.GetTextSnippet().GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (int)obj.GetPredefinedType();
				hashCode = (hashCode * 397) ^ ((DiskBackedEntity<SearchItem2>)obj).GetDiskId();
				hashCode = (hashCode * 397) ^ (obj.GetFieldName() != null ? obj.GetFieldName().GetHashCode() : 0);

				return hashCode;
			}
		}
	}
}
