/*
 * Represents one browser cache entry as a database-backed artifact: its link, MIME type, cache
 * file location, availability, paired UTC and local timestamps, HTTP headers and access count.
 * GetSpecificFieldsToStore and GetSpecificValuesToStore add this type's column names and values
 * after the base ones, paired by position. InitializeSpecificByReader reads the same columns back
 * by name. Related file paths go to and from the database as a single newline-joined string
 * through RelatedFilesString. The profile constructor copies the disk id and browser type from a
 * browser profile and then registers the item with it.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace EvidenceCenter.DataModel.Browser
{
	public sealed class CacheItem : ArtifactModelBase<CacheItem>, ICacheItem, IBrowserArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, FavoriteRecord
	{
		/// <summary>
		/// Each date column name equals the property name listed in GetSpecificFieldsToStore;
		/// AccessedDateLocalColumn is also used by GetAccessKeys.
		/// </summary>
		public const string SyncDateUtcColumn = "SyncDateUtc";

		public const string ExpiredDateUtcColumn = "ExpiredDateUtc";

		public const string CreationDateUtcColumn = "CreationDateUtc";

		public const string ModifiedDateUtcColumn = "ModifiedDateUtc";

		public const string AccessedDateUtcColumn = "AccessedDateUtc";

		public const string SyncDateLocalColumn = "SyncDateLocal";

		public const string ExpiredDateLocalColumn = "ExpiredDateLocal";

		public const string AccessedDateLocalColumn = "AccessedDateLocal";

		public const string CreationDateLocalColumn = "CreationDateLocal";

		public const string ModifiedDateLocalColumn = "ModifiedDateLocal";

		private string mLink;

		private string mMimeType;

		private string mCacheFilePath;

		private bool mCacheFileIsCollection;

		private Availability mCacheStatus;

		private string mLocationData;

		private DateTime? mAccessedDateUtc;

		private DateTime? mCreationDateUtc;

		private DateTime? mModifiedDateUtc;

		private DateTime? mExpiredDateUtc;

		private DateTime? mSyncDateUtc;

		private DateTime? mAccessedDateLocal;

		private DateTime? mCreationDateLocal;

		private DateTime? mModifiedDateLocal;

		private DateTime? mExpiredDateLocal;

		private DateTime? mSyncDateLocal;

		private long mAccessCount;

		private long mFileSize;

		private string mHttpHeaders;

		private byte[] mCacheData;

		private BrowserType mBrowserType;

		private string mUrlScheme;

		/// <summary>
		/// Excluded from serialization by the attribute, and not among the stored columns either.
		/// </summary>
		[NonSerialized]
		internal string pendingText;

		/// <summary>
		/// Starts as an empty list, so a new item has no related files and
		/// ConvertRelatedFilesListToString returns null for it.
		/// </summary>
		private IList<string> mRelatedFiles = new List<string>();

		public string Link
		{
			get
			{
				return mLink;
			}
			set
			{
				mLink = value;
			}
		}

		public string MimeType
		{
			get
			{
				return mMimeType;
			}
			set
			{
				mMimeType = value;
			}
		}

		public string CacheFilePath
		{
			get
			{
				return mCacheFilePath;
			}
			set
			{
				mCacheFilePath = value;
			}
		}

		public bool CacheFileIsCollection
		{
			get
			{
				return mCacheFileIsCollection;
			}
			set
			{
				mCacheFileIsCollection = value;
			}
		}

		public Availability CacheStatus
		{
			get
			{
				return mCacheStatus;
			}
			set
			{
				mCacheStatus = value;
			}
		}

		public string LocationData
		{
			get
			{
				return mLocationData;
			}
			set
			{
				mLocationData = value;
			}
		}

		public DateTime? AccessedDateUtc
		{
			get
			{
				return mAccessedDateUtc;
			}
			set
			{
				mAccessedDateUtc = value;
			}
		}

		public DateTime? CreationDateUtc
		{
			get
			{
				return mCreationDateUtc;
			}
			set
			{
				mCreationDateUtc = value;
			}
		}

		public DateTime? ModifiedDateUtc
		{
			get
			{
				return mModifiedDateUtc;
			}
			set
			{
				mModifiedDateUtc = value;
			}
		}

		public DateTime? ExpiredDateUtc
		{
			get
			{
				return mExpiredDateUtc;
			}
			set
			{
				mExpiredDateUtc = value;
			}
		}

		public DateTime? SyncDateUtc
		{
			get
			{
				return mSyncDateUtc;
			}
			set
			{
				mSyncDateUtc = value;
			}
		}

		public DateTime? AccessedDateLocal
		{
			get
			{
				return mAccessedDateLocal;
			}
			set
			{
				mAccessedDateLocal = value;
			}
		}

		public DateTime? CreationDateLocal
		{
			get
			{
				return mCreationDateLocal;
			}
			set
			{
				mCreationDateLocal = value;
			}
		}

		public DateTime? ModifiedDateLocal
		{
			get
			{
				return mModifiedDateLocal;
			}
			set
			{
				mModifiedDateLocal = value;
			}
		}

		public DateTime? ExpiredDateLocal
		{
			get
			{
				return mExpiredDateLocal;
			}
			set
			{
				mExpiredDateLocal = value;
			}
		}

		public DateTime? SyncDateLocal
		{
			get
			{
				return mSyncDateLocal;
			}
			set
			{
				mSyncDateLocal = value;
			}
		}

		public long AccessCount
		{
			get
			{
				return mAccessCount;
			}
			set
			{
				mAccessCount = value;
			}
		}

		public long FileSize
		{
			get
			{
				return mFileSize;
			}
			set
			{
				mFileSize = value;
			}
		}

		public string HttpHeaders
		{
			get
			{
				return mHttpHeaders;
			}
			set
			{
				mHttpHeaders = value;
			}
		}

		public byte[] CacheData
		{
			get
			{
				return mCacheData;
			}
			set
			{
				mCacheData = value;
			}
		}

		public BrowserType BrowserType
		{
			get
			{
				return mBrowserType;
			}
			set
			{
				mBrowserType = value;
			}
		}

		/// <summary>
		/// The getter returns the live list, so callers add paths to it directly; the list is
		/// replaced only through RelatedFilesString.
		/// </summary>
		public IList<string> RelatedFiles
		{
			get
			{
				return mRelatedFiles;
			}
			private set
			{
				mRelatedFiles = value;
			}
		}

		public BrowserArtifactType ArtifactType
		{
			get
			{
				return BrowserArtifactType.Cache;
			}
		}

		/// <summary>
		/// Round-trips the list through one column: a null or empty string gives an empty list, and
		/// "a\nb" gives ["a", "b"]. An entry containing a newline comes back split in two.
		/// </summary>
		private string RelatedFilesString
		{
			get
			{
				return ConvertRelatedFilesListToString();
			}
			set
			{
				RelatedFiles = ((!string.IsNullOrEmpty(value)) ? value.Split('\n').ToList() : new List<string>());
			}
		}

		/// <summary>
		/// Computed lazily from Link on the first read while the field is null, then cached.
		/// Changing Link afterwards does not update it.
		/// </summary>
		public string UrlScheme
		{
			get
			{
				string text = mUrlScheme;
				if (text == null)
				{
					text = (mUrlScheme = UrlNormalizer.GetScheme(Link));
				}
				return text;
			}
			private set
			{
				mUrlScheme = value;
			}
		}

		public override string TableName
		{
			get
			{
				return "CacheItem";
			}
		}

		public override DbGroup DbGroup
		{
			get
			{
				return DbGroup.Main;
			}
		}

		public override KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.CacheItem;
			}
		}

		/// <summary>
		/// The order here must match GetSpecificValuesToStore item for item. "ArtifactTypeId" pairs
		/// with ArtifactType, which is always Cache for this type.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[]
			{
				"Link",
				"CacheFilePath",
				"CacheFileIsCollection",
				"CacheStatus",
				"LocationData",
				"RelatedFilesString",
				"AccessedDateUtc",
				"CreationDateUtc",
				"ModifiedDateUtc",
				"ExpiredDateUtc",
				"SyncDateUtc",
				"AccessedDateLocal",
				"CreationDateLocal",
				"ModifiedDateLocal",
				"ExpiredDateLocal",
				"SyncDateLocal",
				"HttpHeaders",
				"AccessCount",
				"MimeType",
				"ArtifactTypeId",
				"BrowserType",
				"UrlScheme"
			});
		}

		/// <summary>
		/// RelatedFilesString yields null for an empty list. Reading UrlScheme here computes and
		/// caches it from Link if it was not yet set.
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
			{
				Link,
				CacheFilePath,
				CacheFileIsCollection,
				CacheStatus,
				LocationData,
				RelatedFilesString,
				AccessedDateUtc,
				CreationDateUtc,
				ModifiedDateUtc,
				ExpiredDateUtc,
				SyncDateUtc,
				AccessedDateLocal,
				CreationDateLocal,
				ModifiedDateLocal,
				ExpiredDateLocal,
				SyncDateLocal,
				HttpHeaders,
				AccessCount,
				MimeType,
				ArtifactType,
				BrowserType,
				UrlScheme
			});
		}

		/// <summary>
		/// Leaves Profile and every field unset until InitializeSpecificByReader fills them from a
		/// row.
		/// </summary>
		[Obsolete("For ORM use only")]
		public CacheItem()
		{
		}

		/// <summary>
		/// Profile, disk id and browser type are set before profile.Add(this), so the item is fully
		/// set up when the profile receives it.
		/// </summary>
		public CacheItem(BrowserProfile profile)
		{
			base.Profile = profile;
			this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
			BrowserType = profile.BrowserType;
			profile.Add(this);
		}

		/// <summary>
		/// additionalArg is expected to be the owning browser profile. The as cast leaves Profile
		/// null for any other object. The base initializer runs last, and its result is returned.
		/// </summary>
		protected override CacheItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			base.Profile = (additionalArg as IBrowserProfile);
			Link = DataReaderExtensions2.GetString(reader, "Link");
			MimeType = DataReaderExtensions2.GetString(reader, "MimeType");
			CacheFilePath = DataReaderExtensions2.GetString(reader, "CacheFilePath");
			CacheFileIsCollection = DataReaderExtensions2.GetBool(reader, "CacheFileIsCollection");
			// The stored integer is cast straight to Availability without a range check.
			CacheStatus = (Availability)DataReaderExtensions2.GetInt(reader, "CacheStatus");
			LocationData = DataReaderExtensions2.GetString(reader, "LocationData");
			// Goes through the private setter, so a null column becomes an empty RelatedFiles
			// list.
			RelatedFilesString = DataReaderExtensions2.GetString(reader, "RelatedFilesString");
			AccessedDateUtc = DataReaderExtensions2.GetNullableDateTime(reader, "AccessedDateUtc");
			CreationDateUtc = DataReaderExtensions2.GetNullableDateTime(reader, "CreationDateUtc");
			ModifiedDateUtc = DataReaderExtensions2.GetNullableDateTime(reader, "ModifiedDateUtc");
			ExpiredDateUtc = DataReaderExtensions2.GetNullableDateTime(reader, "ExpiredDateUtc");
			SyncDateUtc = DataReaderExtensions2.GetNullableDateTime(reader, "SyncDateUtc");
			AccessedDateLocal = DataReaderExtensions2.GetNullableDateTime(reader, "AccessedDateLocal");
			CreationDateLocal = DataReaderExtensions2.GetNullableDateTime(reader, "CreationDateLocal");
			ModifiedDateLocal = DataReaderExtensions2.GetNullableDateTime(reader, "ModifiedDateLocal");
			ExpiredDateLocal = DataReaderExtensions2.GetNullableDateTime(reader, "ExpiredDateLocal");
			SyncDateLocal = DataReaderExtensions2.GetNullableDateTime(reader, "SyncDateLocal");
			HttpHeaders = DataReaderExtensions2.GetString(reader, "HttpHeaders");
			// Read as int and widened into the long property.
			AccessCount = DataReaderExtensions2.GetInt(reader, "AccessCount");
			// A null column becomes the enum value 0 through GetValueOrDefault.
			BrowserType = (BrowserType)DataReaderExtensions2.GetNullableInt(reader, "BrowserType").GetValueOrDefault();
			// A null stored value leaves the field null, so the getter recomputes it from Link on
			// first use.
			UrlScheme = DataReaderExtensions2.GetString(reader, "UrlScheme");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// Joins the entries with "\n" and puts no separator before the first one: ["a", "b"] gives
		/// "a\nb". An empty list gives null rather than an empty string; the RelatedFilesString
		/// setter turns that back into an empty list.
		/// </summary>
		private string ConvertRelatedFilesListToString()
		{
			if (!RelatedFiles.Any())
			{
				return null;
			}
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			foreach (string current in RelatedFiles)
			{
				if (flag)
				{
					stringBuilder.Append(current);
					flag = false;
				}
				else
				{
					stringBuilder.Append("\n" + current);
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds the access-time sort keys from the UTC and local accessed-date columns, with
		/// defaultKey passed through to SortKey.FromNames.
		/// </summary>
		public static SortKey[] GetAccessKeys(SortKey defaultKey)
		{
			return SortKey.FromNames(defaultKey, new string[] { "AccessedDateUtc", AccessedDateLocalColumn }, null);
		}

		/// <summary>
		/// The profile id comes from the ProfileRecord2 base. It is separate from the entity flags
		/// that GetFlags returns, so the two must not be confused.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		/// <summary>
		/// Explicit interface implementations are not found by member lookup on this, so the calls
		/// in these members bind to other SetProfileId, GetDiskId and SetDiskId members rather than
		/// to themselves.
		/// </summary>
		void IOrderedItem.SetProfileId(int value)
		{
			this.SetProfileId(value);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value)
		{
			this.SetDiskId(value);
		}
	}
}
