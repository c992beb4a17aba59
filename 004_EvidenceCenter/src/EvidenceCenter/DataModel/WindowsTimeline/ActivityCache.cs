/*
 * Holds one stored activity record: string identifiers, package details, UTC timestamps, display
 * text and summary fields, each kept in a private field behind a plain property. Persistence goes
 * through three overrides that must stay in step. GetSpecificFieldsToStore lists the column names,
 * GetSpecificValuesToStore gives the values in the same positional order, and
 * InitializeSpecificByReader reads them back by column name. Each of the three adds to the base
 * class's own columns or reading rather than replacing them. TableName, DbGroup and
 * KeyAbstractionType tell the base class where the record lives and what kind of key it uses, and
 * the explicit IOrderedItem members forward profile and disk ids to the instance.
 */
using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;

using EvidenceCenter.Base;

using EvidenceCenter.Database;


namespace EvidenceCenter.DataModel.WindowsTimeline
{

	/// <summary>
	/// Sealed, and it passes itself as the base class's type argument, so base members such as
	/// InitializeSpecificByReader are typed to return ActivityCache rather than a general base
	/// type.
	/// </summary>
	public sealed class ActivityCache : ArtifactModelBase<ActivityCache>, IActivityCache, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
	{

		private string _activityId;

		public string ActivityId
		{
			get
			{

				return this._activityId;

			}

			set
			{

				this._activityId = value;

			}

		}

		private string _platform;

		public string Platform
		{
			get
			{

				return this._platform;

			}

			set
			{

				this._platform = value;

			}

		}

		private string _packageName;

		public string PackageName
		{
			get
			{

				return this._packageName;

			}

			set
			{

				this._packageName = value;

			}

		}

		/// <summary>
		/// DateTime is a value type, so a record that never had this set holds default(DateTime)
		/// instead of null. The same holds for every other DateTime field here.
		/// </summary>
		private DateTime _packageExpirationTimeUtc;

		public DateTime PackageExpirationTimeUtc
		{
			get
			{

				return this._packageExpirationTimeUtc;

			}

			set
			{

				this._packageExpirationTimeUtc = value;

			}

		}

		private string _appId;

		public string AppId
		{
			get
			{

				return this._appId;

			}

			set
			{

				this._appId = value;

			}

		}

		private string _packageHash;

		public string PackageHash
		{
			get
			{

				return this._packageHash;

			}

			set
			{

				this._packageHash = value;

			}

		}

		private string _appActivityId;

		public string AppActivityId
		{
			get
			{

				return this._appActivityId;

			}

			set
			{

				this._appActivityId = value;

			}

		}

		private DateTime _lastModifiedTimeUtc;

		public DateTime LastModifiedTimeUtc
		{
			get
			{

				return this._lastModifiedTimeUtc;

			}

			set
			{

				this._lastModifiedTimeUtc = value;

			}

		}

		private DateTime _expirationTimeUtc;

		public DateTime ExpirationTimeUtc
		{
			get
			{

				return this._expirationTimeUtc;

			}

			set
			{

				this._expirationTimeUtc = value;

			}

		}

		private string _platformDeviceId;

		public string PlatformDeviceId
		{
			get
			{

				return this._platformDeviceId;

			}

			set
			{

				this._platformDeviceId = value;

			}

		}

		private DateTime _createInCloudUtc;

		public DateTime CreateInCloudUtc
		{
			get
			{

				return this._createInCloudUtc;

			}

			set
			{

				this._createInCloudUtc = value;

			}

		}

		private DateTime _startTimeUtc;

		public DateTime StartTimeUtc
		{
			get
			{

				return this._startTimeUtc;

			}

			set
			{

				this._startTimeUtc = value;

			}

		}

		private DateTime _endTimeUtc;

		public DateTime EndTimeUtc
		{
			get
			{

				return this._endTimeUtc;

			}

			set
			{

				this._endTimeUtc = value;

			}

		}

		private DateTime _lastModifiedOnClientUtc;

		public DateTime LastModifiedOnClientUtc
		{
			get
			{

				return this._lastModifiedOnClientUtc;

			}

			set
			{

				this._lastModifiedOnClientUtc = value;

			}

		}

		/// <summary>
		/// Kept as an int, so an unset record reads as zero rather than null. MergedGap and ETag
		/// below behave the same way.
		/// </summary>
		private int _activeDurationSeconds;

		public int ActiveDurationSeconds
		{
			get
			{

				return this._activeDurationSeconds;

			}

			set
			{

				this._activeDurationSeconds = value;

			}

		}

		private string _content;

		public string Content
		{
			get
			{

				return this._content;

			}

			set
			{

				this._content = value;

			}

		}

		private string _displayText;

		public string DisplayText
		{
			get
			{

				return this._displayText;

			}

			set
			{

				this._displayText = value;

			}

		}

		private string _activationUri;

		public string ActivationUri
		{
			get
			{

				return this._activationUri;

			}

			set
			{

				this._activationUri = value;

			}

		}

		private string _appDisplayName;

		public string AppDisplayName
		{
			get
			{

				return this._appDisplayName;

			}

			set
			{

				this._appDisplayName = value;

			}

		}

		private string _backgroundColor;

		public string BackgroundColor
		{
			get
			{

				return this._backgroundColor;

			}

			set
			{

				this._backgroundColor = value;

			}

		}

		private string _type;

		public string Type
		{
			get
			{

				return this._type;

			}

			set
			{

				this._type = value;

			}

		}

		private string _reportingApp;

		public string ReportingApp
		{
			get
			{

				return this._reportingApp;

			}

			set
			{

				this._reportingApp = value;

			}

		}

		private string _userTimezone;

		public string UserTimezone
		{
			get
			{

				return this._userTimezone;

			}

			set
			{

				this._userTimezone = value;

			}

		}

		private string _description;

		public string Description
		{
			get
			{

				return this._description;

			}

			set
			{

				this._description = value;

			}

		}

		private string _shellContentDescription;

		public string ShellContentDescription
		{
			get
			{

				return this._shellContentDescription;

			}

			set
			{

				this._shellContentDescription = value;

			}

		}

		private int _mergedGap;

		public int MergedGap
		{
			get
			{

				return this._mergedGap;

			}

			set
			{

				this._mergedGap = value;

			}

		}

		private string _applications;

		public string Applications
		{
			get
			{

				return this._applications;

			}

			set
			{

				this._applications = value;

			}

		}

		private string _platforms;

		public string Platforms
		{
			get
			{

				return this._platforms;

			}

			set
			{

				this._platforms = value;

			}

		}

		private int _eTag;

		public int ETag
		{
			get
			{

				return this._eTag;

			}

			set
			{

				this._eTag = value;

			}

		}

		/// <summary>
		/// Marked NonSerialized, so runtime serialization skips it. It is also absent from both
		/// store lists below, so it never reaches the ActivityCache table through this class.
		/// Nothing in this class assigns it; code in the same assembly can reach it through
		/// internal access.
		/// </summary>
		[NonSerialized]
		internal string pendingKey;

		/// <summary>
		/// The base class uses this name together with the column names from
		/// GetSpecificFieldsToStore. Renaming it means the existing table no longer matches.
		/// </summary>
		public override string TableName
		{

			get
			{

				return "ActivityCache";

			}

		}

		/// <summary>
		/// Places ActivityCache rows in the Main database group, not in any other DbGroup.
		/// </summary>
		public override DbGroup DbGroup
		{

			get
			{

				return DbGroup.Main;

			}

		}

		/// <summary>
		/// Identifies which kind of key IKeyAbstraction consumers are dealing with when they handle
		/// this record.
		/// </summary>
		public override KeyAbstractionType KeyAbstractionType
		{

			get
			{

				return KeyAbstractionType.ActivityCache;

			}

		}

		/// <summary>
		/// The base columns come first and these 29 follow, all in the same order as the values in
		/// GetSpecificValuesToStore. For example, if the base contributes 5 columns, "ActivityId"
		/// sits at index 5 in both sequences. Adding a property therefore takes three matching
		/// edits: one name here, one value at the same position below, and one read in
		/// InitializeSpecificByReader.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]

			{

				"ActivityId",

				"Platform",

				"PackageName",

				"PackageExpirationTimeUtc",

				"AppId",

				"PackageHash",

				"AppActivityId",

				"LastModifiedTimeUtc",

				"ExpirationTimeUtc",

				"PlatformDeviceId",

				"CreateInCloudUtc",

				"StartTimeUtc",

				"EndTimeUtc",

				"LastModifiedOnClientUtc",

				"ActiveDurationSeconds",

				"Content",

				"DisplayText",

				"ActivationUri",

				"AppDisplayName",

				"BackgroundColor",

				"Type",

				"ReportingApp",

				"UserTimezone",

				"Description",

				"ShellContentDescription",

				"MergedGap",

				"Applications",

				"Platforms",

				"ETag"

			});

		}

		/// <summary>
		/// Values line up with the names from GetSpecificFieldsToStore by position only. If an
		/// entry is inserted or dropped in just one list, every value after that point is written
		/// to the wrong column. DateTime and int values are boxed into the object array; strings
		/// may be null.
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]

			{

				ActivityId,

				Platform,

				PackageName,

				PackageExpirationTimeUtc,

				AppId,

				PackageHash,

				AppActivityId,

				LastModifiedTimeUtc,

				ExpirationTimeUtc,

				PlatformDeviceId,

				CreateInCloudUtc,

				StartTimeUtc,

				EndTimeUtc,

				LastModifiedOnClientUtc,

				ActiveDurationSeconds,

				Content,

				DisplayText,

				ActivationUri,

				AppDisplayName,

				BackgroundColor,

				Type,

				ReportingApp,

				UserTimezone,

				Description,

				ShellContentDescription,

				MergedGap,

				Applications,

				Platforms,

				ETag

			});

		}

		/// <summary>
		/// Every column is read by name, so the order of the reads here does not need to match the
		/// store lists. Each property is filled before the base call runs, and whatever the base
		/// call returns becomes the result of this method.
		/// </summary>
		protected override ActivityCache InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{

			// String columns go through DataReaderExtensions2.GetString, using the same column
			// names that GetSpecificFieldsToStore writes. A spelling mismatch between the two
			// lists breaks the read for that column.
			ActivityId = DataReaderExtensions2.GetString(reader, "ActivityId");

			Platform = DataReaderExtensions2.GetString(reader, "Platform");

			PackageName = DataReaderExtensions2.GetString(reader, "PackageName");

			// DateTime columns use GetDateTime and go straight into non-nullable properties.
			PackageExpirationTimeUtc = DataReaderExtensions2.GetDateTime(reader, "PackageExpirationTimeUtc");

			AppId = DataReaderExtensions2.GetString(reader, "AppId");

			PackageHash = DataReaderExtensions2.GetString(reader, "PackageHash");

			AppActivityId = DataReaderExtensions2.GetString(reader, "AppActivityId");

			LastModifiedTimeUtc = DataReaderExtensions2.GetDateTime(reader, "LastModifiedTimeUtc");

			ExpirationTimeUtc = DataReaderExtensions2.GetDateTime(reader, "ExpirationTimeUtc");

			PlatformDeviceId = DataReaderExtensions2.GetString(reader, "PlatformDeviceId");

			CreateInCloudUtc = DataReaderExtensions2.GetDateTime(reader, "CreateInCloudUtc");

			StartTimeUtc = DataReaderExtensions2.GetDateTime(reader, "StartTimeUtc");

			EndTimeUtc = DataReaderExtensions2.GetDateTime(reader, "EndTimeUtc");

			LastModifiedOnClientUtc = DataReaderExtensions2.GetDateTime(reader, "LastModifiedOnClientUtc");

			// The three int columns (ActiveDurationSeconds, MergedGap, ETag) are read with GetInt.
			ActiveDurationSeconds = DataReaderExtensions2.GetInt(reader, "ActiveDurationSeconds");

			Content = DataReaderExtensions2.GetString(reader, "Content");

			DisplayText = DataReaderExtensions2.GetString(reader, "DisplayText");

			ActivationUri = DataReaderExtensions2.GetString(reader, "ActivationUri");

			AppDisplayName = DataReaderExtensions2.GetString(reader, "AppDisplayName");

			BackgroundColor = DataReaderExtensions2.GetString(reader, "BackgroundColor");

			Type = DataReaderExtensions2.GetString(reader, "Type");

			ReportingApp = DataReaderExtensions2.GetString(reader, "ReportingApp");

			UserTimezone = DataReaderExtensions2.GetString(reader, "UserTimezone");

			Description = DataReaderExtensions2.GetString(reader, "Description");

			ShellContentDescription = DataReaderExtensions2.GetString(reader, "ShellContentDescription");

			MergedGap = DataReaderExtensions2.GetInt(reader, "MergedGap");

			Applications = DataReaderExtensions2.GetString(reader, "Applications");

			Platforms = DataReaderExtensions2.GetString(reader, "Platforms");

			ETag = DataReaderExtensions2.GetInt(reader, "ETag");

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// An explicitly implemented interface member cannot be called by its simple name, so
		/// this.GetProfileId() binds to some other GetProfileId on the instance and does not
		/// recurse back into this member. The three members below forward in the same way.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{

			return this.GetProfileId();

		}

		/// <summary>
		/// Passes profileId through unchanged; this class does no range or zero check of its own.
		/// </summary>
		void IOrderedItem.SetProfileId(int profileId)
		{

			this.SetProfileId(profileId);

		}

		int IOrderedItem.GetDiskId()
		{

			return this.GetDiskId();

		}

		/// <summary>
		/// Passes diskId through unchanged, matching how SetProfileId forwards its argument.
		/// </summary>
		void IOrderedItem.SetDiskId(int diskId)
		{

			this.SetDiskId(diskId);

		}
	}
}
