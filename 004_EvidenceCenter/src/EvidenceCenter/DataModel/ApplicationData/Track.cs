/*
 * Stores one track record as a row in the "Track" table of the Main database group, with start and
 * end times, addresses, activity figures and ids of related geolocation and drone records. On
 * save, GetSpecificFieldsToStore and GetSpecificValuesToStore append this class's column names and
 * values to the base class's. On load, InitializeSpecificByReader reads the same columns back
 * before passing control to the base class. Linked geolocation rows are found by querying on this
 * track's Id, while the start, end, target, map and drone objects are loaded from their stored ids
 * on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Drone;
using EvidenceCenter.DataModel.Geolocation;

namespace EvidenceCenter.DataModel.ApplicationData
{
	public class Track : ArtifactModelBase<Track>, ITrack, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDatabaseItem, IAttachmentHolder
	{
		/// <summary>
		/// These key strings are the column names used by the store lists and by
		/// InitializeSpecificByReader, so renaming one changes which column is written and read.
		/// </summary>
		public const string StartingGeolocationIdKey = "StartingGeolocationId";
		public const string FinalGeolocationIdKey = "FinalGeolocationId";
		public const string TargetGeolocationIdKey = "TargetGeolocationId";
		public const string MapIdKey = "MapId";
		public const string StartingAddressKey = "StartingAddress";
		public const string FinalAddressKey = "FinalAddress";
		/// <summary>
		/// Column for the Type property, which is stored under this name rather than "Type".
		/// </summary>
		public const string TrackTypeKey = "TrackType";
		public const string ActivityTypeKey = "ActivityType";
		public const string DescriptionKey = "Description";
		public const string TrailNameKey = "TrailName";
		public const string TrailDescriptionKey = "TrailDescription";
		public const string TargetKey = "Target";
		public const string UserIdKey = "UserId";
		public const string DurationKey = "Duration";
		public const string DistanceKey = "Distance";
		public const string AverageSpeedKey = "AverageSpeed";
		public const string HeartRateKey = "HeartRate";
		public const string CaloriesKey = "Calories";
		public const string StepsKey = "Steps";
		public const string FlightsClimbKey = "FlightsClimb";
		public const string ElevationGainKey = "ElevationGain";
		public const string ElevationLossKey = "ElevationLoss";
		public const string StartTimeUtcKey = "StartTimeUtc";
		public const string EndTimeUtcKey = "EndTimeUtc";
		public const string CreationTimeUtcKey = "CreationTimeUtc";
		public const string ModificationTimeUtcKey = "ModificationTimeUtc";
		public const string DroneInfoIdKey = "DroneInfoId";

		#region Fields

		/// <summary>
		/// Backing fields for the stored columns; nullable ones map to columns that may hold no
		/// value and are read with the nullable reader helpers.
		/// </summary>
		private string startingAddress;
		private string finalAddress;
		private CaseSensitivity type;
		private ExportFormat activity;
		private string description;
		private string trailName;
		private string trailDescription;
		private string target;
		private string userId;
		private int? distance;
		private double? averageSpeed;
		private int? heartRate;
		private int? calories;
		private int? steps;
		private int? flightsClimb;
		private int? elevationGain;
		private int? elevationLoss;
		private DateTime startTimeUtc;
		private DateTime endTimeUtc;
		private DateTime? creationTimeUtc;
		private DateTime? modificationTimeUtc;
		private int? duration;
		private int mapId;
		private int startingGeolocationId;
		private int finalGeolocationId;
		private int targetGeolocationId;
		private int droneInfoId;
		private IGeolocationData targetGeolocation;
		private IDroneInfo droneInfo;
		/// <summary>
		/// Excluded from serialization by the attribute.
		/// </summary>
		[NonSerialized]
		internal string transientKey;
		/// <summary>
		/// In-memory list behind NotStoredGeolocationData, separate from the database-backed
		/// GeolocationData property.
		/// </summary>
		private IList<GeolocationData> geolocationData = new List<GeolocationData>();

		#endregion

		/// <summary>
		/// Runs the same database query as GeolocationData on every call, so each check costs one
		/// lookup.
		/// </summary>
		public bool HasRelatedObjects => GeolocationData.Any();
		public IEnumerable<IKeyAbstraction> RelatedObjects => GeolocationData;

		public IList<IGeolocationData> GeolocationData
		{
			// Builds a new list on every access by querying geolocation rows whose foreign id is
			// this track's Id and whose type is Track, so adding to the returned list does not
			// store anything.
			get { return EvidenceCenter.DataModel.Geolocation.GeolocationData.FindByForeignIdAndType(Id, KeyAbstractionType.Track).ToList<IGeolocationData>(); }
		}

		/// <summary>
		/// Plain get/set over the in-memory list; items placed here do not appear in
		/// GeolocationData, which only reads from the database.
		/// </summary>
		public IList<GeolocationData> NotStoredGeolocationData
		{
			get { return geolocationData; }
			set { geolocationData = value; }
		}

		/// <summary>
		/// Cache for StartingGeolocation; there is no public setter, so it is filled only by the
		/// getter.
		/// </summary>
		private IGeolocationData startingGeolocation
		{
			get;
			set;
		}

		public IGeolocationData StartingGeolocation
		{
			// Loads the geolocation with StartingGeolocationId on first read and keeps it;
			// changing StartingGeolocationId later does not refresh the cached object.
			get { return startingGeolocation ?? (startingGeolocation = DatabaseInstanceHelper.CreateInstance<GeolocationData>(StartingGeolocationId, null)); }
		}

		private IGeolocationData finalGeolocation
		{
			get;
			set;
		}

		public IGeolocationData FinalGeolocation
		{
			// Same lazy load and cache as StartingGeolocation, keyed by FinalGeolocationId.
			get { return finalGeolocation ?? (finalGeolocation = DatabaseInstanceHelper.CreateInstance<GeolocationData>(FinalGeolocationId, null)); }
		}

		public IGeolocationData TargetGeolocation
		{
			// Loaded lazily from TargetGeolocationId; the setter replaces the cached object but
			// leaves TargetGeolocationId unchanged, so a stored row keeps the old id unless that
			// is set too.
			get { return targetGeolocation ?? (targetGeolocation = DatabaseInstanceHelper.CreateInstance<GeolocationData>(TargetGeolocationId, null)); }
			set { targetGeolocation = value; }
		}

		private IGeolocationData _map
		{
			get;
			set;
		}

		public IGeolocationData Map
		{
			// The map is loaded as a GeolocationData using MapId; as with the target, assigning
			// Map does not update MapId.
			get { return _map ?? (_map = DatabaseInstanceHelper.CreateInstance<GeolocationData>(MapId, null)); }
			set { _map = value; }
		}

		public IDroneInfo DroneInfo
		{
			// Lazily loads DroneInfo by DroneInfoId and caches it; the setter does not change
			// DroneInfoId, which is the value that gets stored.
			get { return droneInfo ?? (droneInfo = DatabaseInstanceHelper.CreateInstance<DroneInfo>(DroneInfoId, null)); }
			set { droneInfo = value; }
		}
		public string StartingAddress
		{
			get { return startingAddress; }
			set { startingAddress = value; }
		}

		public string FinalAddress
		{
			get { return finalAddress; }
			set { finalAddress = value; }
		}

		/// <summary>
		/// Stored under TrackTypeKey as the enum value and read back by casting the stored int.
		/// </summary>
		public CaseSensitivity Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Stored under ActivityTypeKey and restored with an int cast, like Type.
		/// </summary>
		public ExportFormat Activity
		{
			get { return activity; }
			set { activity = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string TrailName
		{
			get { return trailName; }
			set { trailName = value; }
		}

		public string TrailDescription
		{
			get { return trailDescription; }
			set { trailDescription = value; }
		}

		public string Target
		{
			get { return target; }
			set { target = value; }
		}

		public string UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public int? Distance
		{
			get { return distance; }
			set { distance = value; }
		}

		public double? AverageSpeed
		{
			get { return averageSpeed; }
			set { averageSpeed = value; }
		}

		public int? HeartRate
		{
			get { return heartRate; }
			set { heartRate = value; }
		}

		public int? Calories
		{
			get { return calories; }
			set { calories = value; }
		}

		public int? Steps
		{
			get { return steps; }
			set { steps = value; }
		}

		public int? FlightsClimb
		{
			get { return flightsClimb; }
			set { flightsClimb = value; }
		}

		public int? ElevationGain
		{
			get { return elevationGain; }
			set { elevationGain = value; }
		}

		public int? ElevationLoss
		{
			get { return elevationLoss; }
			set { elevationLoss = value; }
		}

		/// <summary>
		/// Not nullable, unlike CreationTimeUtc and ModificationTimeUtc, and read with the
		/// non-nullable date reader.
		/// </summary>
		public DateTime StartTimeUtc
		{
			get { return startTimeUtc; }
			set { startTimeUtc = value; }
		}

		public DateTime EndTimeUtc
		{
			get { return endTimeUtc; }
			set { endTimeUtc = value; }
		}

		public DateTime? CreationTimeUtc
		{
			get { return creationTimeUtc; }
			set { creationTimeUtc = value; }
		}

		public DateTime? ModificationTimeUtc
		{
			get { return modificationTimeUtc; }
			set { modificationTimeUtc = value; }
		}

		public int? Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public int MapId
		{
			get { return mapId; }
			set { mapId = value; }
		}

		public int StartingGeolocationId
		{
			get { return startingGeolocationId; }
			set { startingGeolocationId = value; }
		}

		public int FinalGeolocationId
		{
			get { return finalGeolocationId; }
			set { finalGeolocationId = value; }
		}

		public int TargetGeolocationId
		{
			get { return targetGeolocationId; }
			set { targetGeolocationId = value; }
		}

		public int DroneInfoId
		{
			get { return droneInfoId; }
			set { droneInfoId = value; }
		}

		/// <summary>
		/// The table name, together with KeyAbstractionType below, identifies where and as what
		/// this record is stored.
		/// </summary>
		public override string TableName => "Track";

		public override DbGroup DbGroup => DbGroup.Main;

		/// <summary>
		/// Also used as the type filter in the GeolocationData query, linking the geolocation rows
		/// back to tracks.
		/// </summary>
		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Track;

		/// <summary>
		/// Appends this class's 27 column names after the base class's; the order matches
		/// GetSpecificValuesToStore entry for entry, so a new column needs its key and its value
		/// added at the same position in both lists.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] {
				StartingGeolocationIdKey, FinalGeolocationIdKey, TargetGeolocationIdKey,
				MapIdKey, StartingAddressKey, FinalAddressKey, TrackTypeKey, ActivityTypeKey,
				DescriptionKey, TrailNameKey, TrailDescriptionKey, TargetKey, UserIdKey, DistanceKey,
				AverageSpeedKey, HeartRateKey, CaloriesKey, StepsKey, FlightsClimbKey, ElevationGainKey,
				ElevationLossKey, StartTimeUtcKey, EndTimeUtcKey, CreationTimeUtcKey, ModificationTimeUtcKey,
				DurationKey, DroneInfoIdKey
			});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// Values follow the same order as the names in GetSpecificFieldsToStore; Type and
			// Activity go in as enum values, and nullable properties go in as null when they have
			// no value.
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] {
				StartingGeolocationId, FinalGeolocationId, TargetGeolocationId, MapId, StartingAddress, FinalAddress, Type, Activity,
				Description, TrailName, TrailDescription, Target, UserId, Distance, AverageSpeed, HeartRate, Calories, Steps,
				FlightsClimb, ElevationGain, ElevationLoss, StartTimeUtc, EndTimeUtc, CreationTimeUtc,
				ModificationTimeUtc, Duration, DroneInfoId
			});
		}

		/// <summary>
		/// Fills every stored property from the current reader row and then returns whatever the
		/// base initialization returns, so base columns are read after this class's.
		/// </summary>
		protected override Track InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
		{
			StartingGeolocationId = DataReaderExtensions2.GetInt(reader, StartingGeolocationIdKey);
			FinalGeolocationId = DataReaderExtensions2.GetInt(reader, FinalGeolocationIdKey);
			TargetGeolocationId = DataReaderExtensions2.GetInt(reader, TargetGeolocationIdKey);
			MapId = DataReaderExtensions2.GetInt(reader, MapIdKey);
			StartingAddress = DataReaderExtensions2.GetString(reader, StartingAddressKey);
			FinalAddress = DataReaderExtensions2.GetString(reader, FinalAddressKey);
			// The column holds an integer, so it is cast back to the enum; a number with no named
			// member still casts without error.
			Type = (CaseSensitivity)DataReaderExtensions2.GetInt(reader, TrackTypeKey);
			Activity = (ExportFormat)DataReaderExtensions2.GetInt(reader, ActivityTypeKey);
			Description = DataReaderExtensions2.GetString(reader, DescriptionKey);
			TrailName = DataReaderExtensions2.GetString(reader, TrailNameKey);
			TrailDescription = DataReaderExtensions2.GetString(reader, TrailDescriptionKey);
			Target = DataReaderExtensions2.GetString(reader, TargetKey);
			UserId = DataReaderExtensions2.GetString(reader, UserIdKey);
			Distance = DataReaderExtensions2.GetNullableInt(reader, DistanceKey);
			// Read through the generic helper as double? because no nullable-double helper is used
			// here.
			AverageSpeed = DataReaderExtensions2.GetValue<double?>(reader, AverageSpeedKey);
			HeartRate = DataReaderExtensions2.GetNullableInt(reader, HeartRateKey);
			Calories = DataReaderExtensions2.GetNullableInt(reader, CaloriesKey);
			Steps = DataReaderExtensions2.GetNullableInt(reader, StepsKey);
			FlightsClimb = DataReaderExtensions2.GetNullableInt(reader, FlightsClimbKey);
			ElevationGain = DataReaderExtensions2.GetNullableInt(reader, ElevationGainKey);
			ElevationLoss = DataReaderExtensions2.GetNullableInt(reader, ElevationLossKey);
			// Start and end times use the non-nullable helper, matching their DateTime properties,
			// while creation and modification times use the nullable one.
			StartTimeUtc = DataReaderExtensions2.GetDateTime(reader, StartTimeUtcKey);
			EndTimeUtc = DataReaderExtensions2.GetDateTime(reader, EndTimeUtcKey);
			CreationTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, CreationTimeUtcKey);
			ModificationTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, ModificationTimeUtcKey);
			Duration = DataReaderExtensions2.GetNullableInt(reader, DurationKey);
			// Stored drone id; DroneInfo reads it on first access.
			DroneInfoId = DataReaderExtensions2.GetInt(reader, DroneInfoIdKey);

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}


		/// <summary>
		/// Builds sort keys from the given key and the four timestamp column names, so callers can
		/// order tracks by start, end, creation or modification time.
		/// </summary>
		public static SortKey[] ReadWithTimestamps(SortKey key)
		{
			return SortKey.FromNames(key, new[] { StartTimeUtcKey, EndTimeUtcKey, CreationTimeUtcKey, ModificationTimeUtcKey }, null);
		}

		/// <summary>
		/// The profile id comes from ProfileRecord2 and the disk id from DiskBackedEntity. They are
		/// separate values and must not be swapped.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			// An explicit interface member cannot call itself through this without a cast, so this
			// call resolves to another GetProfileId reachable on the instance and does not
			// recurse.
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int value)
		{
			// Forwards to the SetProfileId reachable on the instance, in the same way as the
			// getter above.
			this.SetProfileId(value);
		}

		/// <summary>
		/// The disk id comes from DiskBackedEntity, not the profile record.
		/// </summary>
		int IOrderedItem.GetDiskId()
		{
			// Like GetProfileId, forwards to a separate GetDiskId reachable on the instance rather
			// than to this explicit member.
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value)
		{
			// Forwards the disk id to the instance's SetDiskId; the value is kept apart from the
			// profile id.
			this.SetDiskId(value);
		}
	}
}
