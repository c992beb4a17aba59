/*
 * Defines the shared base for browser URL history records and maps each record to one row of the
 * "Url" table in the main database group. GetSpecificFieldsToStore and GetSpecificValuesToStore
 * append parallel lists of column names and values to the base lists, and
 * InitializeSpecificByReader reads the same columns back before handing the reader to the base
 * class. UrlScheme is derived lazily from Link, and geolocation data is loaded lazily from
 * GeolocationDataId. Explicit interface members forward to helpers available on the instance or to
 * the lazy geolocation property.
 */
using System;
using System.Collections.Generic;
using System.Text;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using System.Data;
using EvidenceCenter.DataModel.Geolocation;
using System.Linq;

namespace EvidenceCenter.DataModel.Browsers {

	/// <summary>
	/// The self-referencing constraint makes T the concrete derived record, so base methods such as
	/// InitializeSpecificByReader can return it typed, and new() lets the data layer create one.
	/// </summary>
	public abstract class UrlBase<T> : ArtifactModelBase<T>, IUrl, IBrowserArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, FavoriteRecord, IRelationOwner, IContactExtras, GeoFenceRecord where T : UrlBase< T>, new() {

		public const string UrlSchemeColumn = "UrlScheme";

		/// <summary>
		/// Each derived record supplies its type here; it is written to the ArtifactTypeId column
		/// but never read back, because the concrete class already fixes it.
		/// </summary>
		public abstract BrowserArtifactType ArtifactType { get; }

		private const int MaxPreviewLength = 100; // Длина подстроки возвращаемой методом GetTruncatedLink

		/// <summary>
		/// These names match the literal column strings in the field list and the reader below.
		/// </summary>
		public const string LastVisitTimeColumn = "LastVisitTime";
		public const string LastVisitTimeLocalColumn = "LastVisitTimeLocal";
		public const string PageNameColumn = "PageName";
		public const string LinkColumn = "Link";
		public const string FirstVisitTimeColumn = "FirstVisitTime";
		public const string FirstVisitTimeLocalColumn = "FirstVisitTimeLocal";
		public const string SearchTermColumn = "SearchTerm";
		protected const string ArtifactTypeIdColumn = "ArtifactTypeId";
		public const string ActionColumn = "Action";

		#region Fields

		private string link;
		private string searchTerm;
		private UrlCategory category;
		private SearchEngineType searchEngineType;
		/// <summary>
		/// UTC and local times are kept as separate pairs and stored in separate columns; neither
		/// is computed from the other here.
		/// </summary>
		private DateTime? firstVisitTimeUtc;
		private DateTime? lastVisitTimeUtc;
		private DateTime? firstVisitTimeLocal;
		private DateTime? lastVisitTimeLocal;
		private string hostName;
		private string pageName;
		private string urlFile;
		private string directory;
		private string httpHeaders;
		private string pageContent;
		private DateTime? expireTime;
		private DateTime? syncTime;
		private string userName;
		private int accessCount;
		private BrowserType browserType;
		private string action;
		/// <summary>
		/// Zero or negative means no linked geolocation row, per HasRelatedObjects.
		/// </summary>
		private int geolocationDataId;
		/// <summary>
		/// Null means not yet known; the UrlScheme getter fills it on first read.
		/// </summary>
		private string urlScheme;
		private IGeolocationData geolocationData;

		#endregion

		#region Properties

		public string Link {
			get {
				return link;
			}
			set {
				link = value;
			}
		}

		public string SearchTerm {
			get { return searchTerm; }
			set { searchTerm = value; }
		}

		public UrlCategory Category {
			get { return category; }
			set { category = value; }
		}

		public SearchEngineType SearchEngineType {
			get { return searchEngineType; }
			set { searchEngineType = value; }
		}

		/// <summary>
		/// Gets or sets the first visit time.
		/// </summary>
		public DateTime? FirstVisitTimeUtc
		{
			get { return firstVisitTimeUtc; }
			set { firstVisitTimeUtc = value; }
		}

		/// <summary>
		/// Gets or sets the last visit time.
		/// </summary>
		public DateTime? LastVisitTimeUtc {
			get { return lastVisitTimeUtc; }
			set { lastVisitTimeUtc = value; }
		}
		
		/// <summary>
		/// Gets or sets the local first visit time.
		/// </summary>
		public DateTime? FirstVisitTimeLocal {
			get {
				return firstVisitTimeLocal;
			}
			protected set {
				firstVisitTimeLocal = value;
			}
		}
		

		/// <summary>
		/// Gets or sets the local last visit time.
		/// </summary>
		public DateTime? LastVisitTimeLocal {
			get {
				return lastVisitTimeLocal;
			}
			protected set {
				lastVisitTimeLocal = value;
			}
		}
		

		/// <summary>
		/// Gets or sets the host name.
		/// </summary>
		public string HostName {
			get {
				return hostName;
			}
			protected set {
				hostName = value;
			}
		}
		
		public string PageName {
			get {
				return pageName;
			}
			set {
				pageName = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the URL file.
		/// </summary>
		public string UrlFile {
			get {
				return urlFile;
			}
			set {
				urlFile = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the directory.
		/// </summary>
		public string Directory {
			get {
				return directory;
			}
			protected set {
				directory = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the HTTP headers.
		/// </summary>
		public string HttpHeaders {
			get {
				return httpHeaders;
			}
			protected set {
				httpHeaders = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the page content.
		/// </summary>
		public string PageContent {
			get {
				return this.pageContent;
			}
			protected set {
				this.pageContent = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the expire time.
		/// </summary>
		public DateTime? ExpireTime {
			get {
				return this.expireTime;
			}
			protected set {
				this.expireTime = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the sync time.
		/// </summary>
		public DateTime? SyncTime {
			get {
				return this.syncTime;
			}
			protected set {
				this.syncTime = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the account name.
		/// </summary>
		public string UserName {
			get {
				return this.userName;
			}
			protected set {
				this.userName = value;
			}
		}

		/// <summary>
		/// Gets or sets the access count.
		/// </summary>
		public int AccessCount {
			get {
				return this.accessCount;
			}
			set {
				this.accessCount = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the browser.
		/// </summary>
		/// <value>The type of the browser.</value>
		public BrowserType BrowserType {
			get {
				return this.browserType;
			}
			set {
				this.browserType = value;
			}
		}

		/// <summary>
		/// Gets or sets the action.
		/// </summary>
		public string Action
		{
			get { return this.action; }
			set { this.action = value; }
		}

		public int GeolocationDataId {
			get {
				return geolocationDataId;
			}
			set {
				geolocationDataId = value;
			}
		}

		public bool HasRelatedObjects {
			get { return GeolocationDataId > 0; }
		}

		public string UrlScheme {
			get {
				// Whenever the field is null, including after a load that left it null, the scheme
				// is computed from Link and cached, so later changes to Link do not change an
				// already cached scheme.
				return urlScheme ?? (urlScheme = UrlNormalizer.GetScheme(Link));
			}
			private set {
				urlScheme = value;
			}
		}

		public IEnumerable<IKeyAbstraction> RelatedObjects {
			get {
				// Always yields exactly one item, even when HasRelatedObjects is false.
				yield return GeolocationData;
			}
		}

		public IGeolocationData GeolocationData {
			get {
				// The first read creates the object from GeolocationDataId and caches it; the
				// setter can replace the cached object without changing GeolocationDataId.
				return geolocationData ?? (geolocationData = DatabaseInstanceHelper.CreateInstance<GeolocationData>(GeolocationDataId, null));
			}
			set {
				this.geolocationData = value;
			}
		}

		/// <summary>
		/// Reports 1 or 0 according to HasRelatedObjects.
		/// </summary>
		int GeoFenceRecord.CountGeolocationData() => HasRelatedObjects ? 1 : 0;

		/// <summary>
		/// Both geo-fence accessors return the same lazily loaded object.
		/// </summary>
		IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

		IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

		#endregion

		/// <summary>
		/// Sealed, so every derived URL type shares the "Url" table and is told apart by its
		/// ArtifactTypeId value.
		/// </summary>
		public sealed override string TableName {
			get { return  "Url"; }
		}

		public sealed override DbGroup DbGroup {
			get { return DbGroup.Main; }
		}
		
		/// <summary>
		/// Names here pair with values in GetSpecificValuesToStore by position, so a new column
		/// must be added at the same index in both lists and read in InitializeSpecificByReader.
		/// Some column names differ from property names, such as FirstVisitTime for
		/// FirstVisitTimeUtc and UrlCategory for Category.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
			return base.GetSpecificFieldsToStore(dbEngine).Concat( new string[] {
				"Link",
				"FirstVisitTime",
				"LastVisitTime",
				"HostName",
				"PageName",
				"UrlFile",
				"Directory",
				"HttpHeaders",
				"PageContent",
				"FirstVisitTimeLocal",
				"LastVisitTimeLocal",
				"ExpireTime",
				"SyncTime",
				"UserName",
				"AccessCount",
				"GeolocationDataId",
				"UrlCategory",
				"SearchTerm",
				"SearchEngineType",
				"ArtifactTypeId",
				"BrowserType",
				"UrlScheme",
				"Action"});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
			// Reading UrlScheme here may compute and cache it from Link when no scheme has been
			// set.
			return base.GetSpecificValuesToStore(dbEngine).Concat( new object[] {
				Link,
				FirstVisitTimeUtc,
				LastVisitTimeUtc,
				HostName,
				PageName,
				UrlFile,
				Directory,
				HttpHeaders,
				PageContent,
				FirstVisitTimeLocal,
				LastVisitTimeLocal,
				ExpireTime,
				SyncTime,
				UserName,
				AccessCount,
				GeolocationDataId,
				Category,
				SearchTerm,
				SearchEngineType,
				ArtifactType,
				BrowserType,
				UrlScheme,
				Action});
		}

		/// <summary>
		/// Builds a one-line preview of Link of at most MaxPreviewLength characters; a null or
		/// empty Link gives an empty string.
		/// </summary>
		public string GetTruncatedLink() {
			StringBuilder sb;
			int num;

			if (string.IsNullOrEmpty(Link))
				return string.Empty;

			// Room is left for the ellipsis: 100 minus 3 gives 97 characters of the link.
			num = MaxPreviewLength - "...".Length;

			sb = new StringBuilder(Link);

			// A 150-character link is cut to 97 characters plus "...", 100 in total; a link of
			// exactly 100 characters stays unchanged.
			if (sb.Length > num) {
				sb.Length = num;
				sb.Append("...");
			}
			// Newlines become spaces after truncation, so the length does not change; carriage
			// returns are left as they are.
			sb.Replace('\n', ' ');
			return sb.ToString();
		}


		protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
			// additionalArg is expected to be the owning browser profile; any other type or null
			// sets Profile to null.
			base.Profile = additionalArg as IBrowserProfile;
			Link = DataReaderExtensions2.GetString(reader, "Link");
			FirstVisitTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, "FirstVisitTime");
			LastVisitTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, "LastVisitTime");
			HostName = DataReaderExtensions2.GetString(reader, "HostName");
			PageName = DataReaderExtensions2.GetString(reader, "PageName");
			UrlFile = DataReaderExtensions2.GetString(reader, "UrlFile");
			Directory = DataReaderExtensions2.GetString(reader, "Directory");
			HttpHeaders = DataReaderExtensions2.GetString(reader, "HttpHeaders");
			PageContent = DataReaderExtensions2.GetString(reader, "PageContent");
			LastVisitTimeLocal = DataReaderExtensions2.GetNullableDateTime(reader, "LastVisitTimeLocal");
			FirstVisitTimeLocal = DataReaderExtensions2.GetNullableDateTime(reader, "FirstVisitTimeLocal");
			ExpireTime = DataReaderExtensions2.GetNullableDateTime(reader, "ExpireTime");
			SyncTime = DataReaderExtensions2.GetNullableDateTime(reader, "SyncTime");
			UserName = DataReaderExtensions2.GetString(reader, "UserName");
			AccessCount = DataReaderExtensions2.GetInt(reader, "AccessCount");
			GeolocationDataId = DataReaderExtensions2.GetInt(reader, "GeolocationDataId");
			// Stored integers are cast to the enum with no range check, so unknown codes come back
			// as undefined enum values.
			Category = (UrlCategory)DataReaderExtensions2.GetInt(reader, "UrlCategory");
			SearchTerm = DataReaderExtensions2.GetString(reader, "SearchTerm");
			SearchEngineType = (SearchEngineType)DataReaderExtensions2.GetInt(reader, "SearchEngineType");
			// A NULL or absent BrowserType maps to enum value 0.
			BrowserType = (BrowserType) (DataReaderExtensions2.GetNullableInt(reader, "BrowserType") ?? 0);
			// If this leaves the field null, the UrlScheme getter derives the scheme from Link on
			// its next read.
			UrlScheme = DataReaderExtensions2.GetString(reader, UrlSchemeColumn);
			Action = DataReaderExtensions2.GetString(reader, ActionColumn);

			// This class's fields are filled first, then the base class reads its own columns and
			// returns the instance.
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// Explicit interface members cannot be reached through this, so each call resolves to a
		/// base-class or extension member of the same name rather than back to itself.
		/// </summary>
		int IOrderedItem.GetProfileId() {
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int value) {
			this.SetProfileId(value);
		}

		int IOrderedItem.GetDiskId() {
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value) {
			this.SetDiskId(value);
		}


	}
}
