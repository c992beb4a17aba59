/*
 * Holds one geolocation record (a point with an optional second coordinate pair, altitude, times,
 * place name and address) that ForeignId and ParentType tie to the item it was found in, and maps
 * it to and from the GeolocationData table. Static factories check and normalize coordinates
 * before calling private constructors, which derive the origin section from the parent type or set
 * the parent type from the origin. Storing relies on the field-name list and the value list lining
 * up by position, and loading reads the same columns back by name. Lookups of the parent and of
 * stored records go through the shared application services, which are resolved again on each
 * access.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Database;
using System.Linq;

namespace EvidenceCenter.DataModel.Geolocation
{
    /// <summary>
    /// Geolocation data
    /// </summary>
    public sealed class GeolocationData : ArtifactModelBase<GeolocationData>, IGeolocationData, IProfileItemKeyAbstraction,
        IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, GeoFenceRecord, IAttachmentHolder
    {
        #region Fields

        /// <summary>
        /// Same text as the TableName override returns; the column constants below are shared by
        /// storing, loading, the time sort keys and FindByForeignIdAndType.
        /// </summary>
        public const string TableNameConstant = "GeolocationData";
        public const string TimeUtcColumn = "TimeUtc";
        public const string TimeLocalColumn = "TimeLocal";
        public const string PlaceNameColumn = "PlaceName";
        public const string AddressColumn = "Address";
        public const string GeolocationDataTypeColumn = "GeolocationDataType";
        public const string OriginTypeColumn = "OriginType";

        /// <summary>
        /// Primary key of the parent item; HasRelatedObjects treats any value of zero or below as
        /// having no parent.
        /// </summary>
        private int _foreignId;
        private int _zoom;
        /// <summary>
        /// Kind of the parent item; together with ForeignId it decides what GetParent builds, and
        /// it is stored in the GeolocationDataType column.
        /// </summary>
        private KeyAbstractionType _parentType;
        private ReportSection _originType;
        private double? _latitude;
        private double? _latitude2;
        private double? _longitude;
        private double? _longitude2;
        private double? _altitude;
        /// <summary>
        /// Backing fields for LastTimeUtc and LastTimeLocal respectively.
        /// </summary>
        private DateTime? _time;
        private DateTime? _time2;
        private char _mark;
        private string _description;
        private string _sourceName;
        private string _address;

        #endregion // Fields

        #region Database Component Instances

        /// <summary>
        /// Each access asks AppServices for the primary session again, so ModelHelper and
        /// SqlExpression always come from the session that is current at the time of the call.
        /// </summary>
        private static IDatabaseSession DbInstance
        {
            get { return AppServices.GetPrimaryFilter(); }
        }

        private static SqlRepository ModelHelper
        {
            get { return DbInstance.ModelHelper; }
        }

        private static SqlExpressionBuilder SqlExpression
        {
            get { return DbInstance.SqlExpression; }
        }

        #endregion // Database Component Instances

        #region Properties

        public int ForeignId
        {
            get { return _foreignId; }
            set { _foreignId = value; }
        }

        public int Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        public KeyAbstractionType ParentType
        {
            get { return _parentType; }
            set { _parentType = value; }
        }

        public ReportSection OriginType
        {
            get { return _originType; }
            set { _originType = value; }
        }

        public double? Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        public double? Latitude2
        {
            get { return _latitude2; }
            set { _latitude2 = value; }
        }

        public double? Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        public double? Longitude2
        {
            get { return _longitude2; }
            set { _longitude2 = value; }
        }

        public double? Altitude
        {
            get { return _altitude; }
            set { _altitude = value; }
        }

        public DateTime? LastTimeUtc
        {
            get { return _time; }
            set { _time = value; }
        }

        public DateTime? LastTimeLocal
        {
            get { return _time2; }
            set { _time2 = value; }
        }

        public char Mark
        {
            get { return _mark; }
            set { _mark = value; }
        }

        /// <summary>
        /// Persisted in the PlaceName column, not in a column named after this property.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Reads straight through to the base Id; the empty setter stores nothing.
        /// </summary>
        public int GeolocationDataId
        {
            get { return Id; }
            set { }
        }


        /// <summary>
        /// True only for a positive ForeignId; when it is false, GetParent returns null and
        /// GetRelatedObjects yields nothing.
        /// </summary>
        public bool HasRelatedObjects
        {
            get { return ForeignId > 0; }
        }

        /// <summary>
        /// Evaluated by calling GetParent on every read, and it can be null even when
        /// HasRelatedObjects is true.
        /// </summary>
        public IKeyAbstraction Parent
        {
            get { return GetParent(); }
        }

        public IEnumerable<IKeyAbstraction> RelatedObjects
        {
            get { return GetRelatedObjects(); }
        }

        // A point stands for itself: it counts as one and is its own best point.
        int GeoFenceRecord.CountGeolocationData() => 1;

        IGeolocationData GeoFenceRecord.BestGeolocationData() => this;

        /// <summary>
        /// Already a storable record, so the instance itself is returned with no conversion.
        /// </summary>
        IGeolocationData GeoFenceRecord.ToDatabaseStorableObject()
        {
            return this;
        }

        #endregion // Properties

        #region KeyAbstraction Properties

        /// <summary>
        /// The literal matches TableNameConstant, so change both together.
        /// </summary>
        public override string TableName
        {
            get { return "GeolocationData"; }
        }

        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.GeolocationData; }
        }

        #endregion // KeyAbstraction Properties

        #region Serialization Methods

        /// <summary>
        /// Column names are appended after whatever the base class contributes, in an order that
        /// must match GetSpecificValuesToStore item by item. For example, the first added name,
        /// GeolocationDataTypeColumn, pairs with ParentType, and PlaceNameColumn pairs with
        /// Description. Inserting a column into one list only would shift every later value into
        /// the wrong column.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
                                                                      {
                                                                          GeolocationDataTypeColumn,
                                                                          "Latitude",
                                                                          "Latitude2",
                                                                          "Longitude",
                                                                          "Longitude2",
                                                                          "Altitude",
                                                                          "Zoom",
                                                                          TimeUtcColumn,
                                                                          TimeLocalColumn,
                                                                          PlaceNameColumn,
                                                                          "ForeignId",
                                                                          AddressColumn,
                                                                          OriginTypeColumn
                                                                      });
        }

        /// <summary>
        /// Values line up by position with the names from GetSpecificFieldsToStore; ParentType and
        /// OriginType are enums that InitializeSpecificByReader reads back as integers and casts.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
                                                                      {
                                                                          ParentType,
                                                                          Latitude,
                                                                          Latitude2,
                                                                          Longitude,
                                                                          Longitude2,
                                                                          Altitude,
                                                                          Zoom,
                                                                          LastTimeUtc,
                                                                          LastTimeLocal,
                                                                          Description,
                                                                          ForeignId,
                                                                          Address,
                                                                          OriginType
                                                                      });
        }

        #endregion // Serialization Methods

        #region Constructors

        /// <summary>
        /// Kept for the ORM, which then fills the instance through InitializeSpecificByReader; the
        /// attribute flags any other use.
        /// </summary>
        [Obsolete("Used only by ORM")]
        public GeolocationData()
        {
        }

        /// <summary>
        /// Core constructor that the other two chain into. profile is dereferenced for its DiskId,
        /// so it must not be null. Coordinates are stored as given, so range checks happen in the
        /// static factories.
        /// </summary>
        private GeolocationData(
            double? latitude,
            double? longitude,
            KeyAbstractionType parentType,
            ReportSection originType,
            IProfile profile)
        {
            Latitude = latitude;
            Longitude = longitude;
            ParentType = parentType;
            OriginType = originType;
            Profile = profile;

            this.SetDiskId(profile.DiskId);
        }

        /// <summary>
        /// Derives OriginType from the parent type through GetOriginType; for example, File gives
        /// Code3, while Message, which has no case there, falls to Code0.
        /// </summary>
        private GeolocationData(
            double? latitude,
            double? longitude,
            KeyAbstractionType parentType,
            IProfile profile) :
            this(latitude, longitude, parentType, GetOriginType(parentType), profile)
        {
        }

        /// <summary>
        /// Used when only the report section is known; ParentType is then GeolocationData, for
        /// which GetParent returns null.
        /// </summary>
        private GeolocationData(
            double? latitude,
            double? longitude,
            ReportSection originType,
            IProfile profile) :
            this(latitude, longitude, KeyAbstractionType.GeolocationData, originType, profile)
        {
        }

        #endregion // Constructors

        #region DB Serialization Methods

        /// <summary>
        /// Fills the type-specific properties from the current reader row, then hands back to the
        /// base for the shared ones. The stored integers are cast straight back to
        /// KeyAbstractionType and ReportSection, and coordinates and times are read as nullable
        /// values.
        /// </summary>
        protected override GeolocationData InitializeSpecificByReader(
            DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            GeolocationDataId = Id;
            ParentType = (KeyAbstractionType) DataReaderExtensions2.GetInt(reader, GeolocationDataTypeColumn);
            Latitude = DataReaderExtensions2.GetValue<double?>(reader, "Latitude");
            Latitude2 = DataReaderExtensions2.GetValue<double?>(reader, "Latitude2");
            Longitude = DataReaderExtensions2.GetValue<double?>(reader, "Longitude");
            Longitude2 = DataReaderExtensions2.GetValue<double?>(reader, "Longitude2");
            Altitude = DataReaderExtensions2.GetValue<double?>(reader, "Altitude");
            Zoom = DataReaderExtensions2.GetInt(reader, "Zoom");
            LastTimeUtc = DataReaderExtensions2.GetNullableDateTime(reader, TimeUtcColumn);
            LastTimeLocal = DataReaderExtensions2.GetNullableDateTime(reader, TimeLocalColumn);
            Description = DataReaderExtensions2.GetString(reader, PlaceNameColumn);
            ForeignId = DataReaderExtensions2.GetInt(reader, "ForeignId");
            Address = DataReaderExtensions2.GetString(reader, AddressColumn);
            OriginType = (ReportSection) DataReaderExtensions2.GetInt(reader, OriginTypeColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        #endregion // DB Serialization Methods

        #region Object Methods

        /// <summary>
        /// This is a box test in degrees rather than a great-circle distance: latitude and
        /// longitude are checked separately, and each must differ by at most allowedError. Example:
        /// this point at (10, 20) and value at (10.0005, 19.9995) with allowedError 0.001 give
        /// differences of 0.0005 and 0.0005, so the result is true; moving value to (10.002, 20)
        /// fails the latitude check.
        /// </summary>
        public bool IsWithinDistance(
            IGeolocationData value, double allowedError)
        {
            if (!Latitude.HasValue || !Longitude.HasValue)
            {
                return false;
            }
            // Only this side is checked for NaN or infinity. A non-finite coordinate on value
            // still yields false with a finite allowedError, because a NaN or infinite difference
            // fails the comparisons below.
            if (IsNaNOrInfinity(Latitude.Value) || IsNaNOrInfinity(Longitude.Value))
            {
                return false;
            }
            if (value == null || !value.Latitude.HasValue || !value.Longitude.HasValue)
            {
                return false;
            }
            // Written as a negated <= so that a NaN difference, which compares false, returns
            // false instead of passing.
            if (!(Math.Abs(Latitude.Value - value.Latitude.Value) <= allowedError))
            {
                return false;
            }
            return Math.Abs(Longitude.Value - value.Longitude.Value) <= allowedError;
        }

        #endregion // Object Methods

        #region Debug Methods

        /// <summary>
        /// Yields at most one item, the parent. It yields nothing when ForeignId is not positive or
        /// GetParent returns null. As an iterator, its body runs only when the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<IKeyAbstraction> GetRelatedObjects()
        {
            if (HasRelatedObjects)
            {
                var parent = Parent;
                if (parent != null)
                {
                    yield return parent;
                }
            }
        }

        /// <summary>
        /// Only the listed parent kinds are resolved, through FeatureCatalog.Create with ParentType
        /// and ForeignId. GeolocationData and any other kind give null, and so does a ForeignId of
        /// zero or less.
        /// </summary>
        private IKeyAbstraction GetParent()
        {
            if (!HasRelatedObjects)
            {
                return null;
            }
            switch (ParentType)
            {
                case KeyAbstractionType.File:
                case KeyAbstractionType.Message:
                case KeyAbstractionType.Email:
                case KeyAbstractionType.CongressMessage:
                case KeyAbstractionType.Chat:
                case KeyAbstractionType.User:
                case KeyAbstractionType.Database:
                case KeyAbstractionType.Picture:
                case KeyAbstractionType.RegEntry:
                case KeyAbstractionType.ChatMessage:
                case KeyAbstractionType.MailMessage:
                case KeyAbstractionType.CongressChatMessage:
                case KeyAbstractionType.Operation:
                case KeyAbstractionType.SymlinkInfo:
                case KeyAbstractionType.SImageInfo:
                case KeyAbstractionType.Address:
                    return AppServices.FeatureCatalog.Create(ParentType, ForeignId, -1);
                case KeyAbstractionType.GeolocationData:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a parent kind to the report section stored as OriginType. Several kinds that
        /// GetParent resolves, such as Message, Email, Chat, Database and RegEntry, have no case
        /// here and get Code0.
        /// </summary>
        private static ReportSection GetOriginType(KeyAbstractionType parentType)
        {
            switch (parentType)
            {
                case KeyAbstractionType.File:
                    return ReportSection.Code3;
                case KeyAbstractionType.User:
                    return ReportSection.Code7;
                case KeyAbstractionType.Picture:
                    return ReportSection.Code8;
                case KeyAbstractionType.ChatMessage:
                    return ReportSection.Code2;
                case KeyAbstractionType.MailMessage:
                    return ReportSection.Code6;
                case KeyAbstractionType.CongressChatMessage:
                    return ReportSection.Code9;
                case KeyAbstractionType.Operation:
                    return ReportSection.Code11;
                case KeyAbstractionType.SymlinkInfo:
                    return ReportSection.Code13;
                case KeyAbstractionType.SImageInfo:
                    return ReportSection.Code15;
                case KeyAbstractionType.Address:
                    return ReportSection.Code16;
                default:
                    return ReportSection.Code0;
            }
        }

        #endregion // Debug Methods

        #region Static Methods

        /// <summary>
        /// Makes a record with only a description and no coordinates; unlike the coordinate
        /// factories, it never returns null and checks nothing.
        /// </summary>
        public static GeolocationData CreateWithDescriptionForType(
            KeyAbstractionType parentType, string description, IProfile profile)
        {
            return new GeolocationData(null, null, parentType, profile)
                   {Description = description};
        }

        public static GeolocationData CreateWithDescriptionForOrigin(
            ReportSection originType, string description, IProfile profile)
        {
            return new GeolocationData(null, null, originType, profile)
                   {Description = description};
        }

        /// <summary>
        /// Checks both coordinates and returns null only when both are rejected. The single &amp;
        /// evaluates both calls, so f and f0 are always assigned; if just one coordinate is valid,
        /// the record is made with the other left null. Example: latitude 95 with longitude 20
        /// gives a record with Latitude null and Longitude 20, while latitude null with longitude
        /// 400 gives null.
        /// </summary>
        public static GeolocationData CreateFromCoordinates(
            double? latitude,
            double? longitude,
            KeyAbstractionType parentType,
            IProfile profile)
        {
            double? f, f0;
            return ((!TryGetLatitude(latitude, out f))
                    & (!TryGetLongitude(longitude, out f0))
                   ) ?
                   null : new GeolocationData(f, f0, parentType, profile)
                   ;
        }

        /// <summary>
        /// Same acceptance rule as CreateFromCoordinates, but the origin section is given directly
        /// and ParentType becomes GeolocationData.
        /// </summary>
        public static GeolocationData CreateFromCoordinatesWithOrigin(
            double? latitude,
            double? longitude,
            ReportSection originType,
            IProfile profile)
        {
            double? f, f0;
            return ((!TryGetLatitude(latitude, out f))
                    & (!TryGetLongitude(longitude, out f0))
                   ) ?
                   null : new GeolocationData(f, f0, originType, profile)
                   ;
        }

        /// <summary>
        /// parent must not be null. Its SourceName is stored as the Description, while this
        /// record's own SourceName stays unset.
        /// </summary>
        public static GeolocationData CreateFromSourceForType(
            GeolocationSource parent, KeyAbstractionType parentType, IProfile profile)
        {
            return CreateFromCoordinatesWithText(
                parent.Latitude,
                parent.Longitude,
                parentType,
                profile,
                parent.SourceName);
        }

        /// <summary>
        /// Like CreateFromSourceForType, except that the caller's name replaces the source's
        /// SourceName as the Description.
        /// </summary>
        public static GeolocationData CreateFromSourceWithText(GeolocationSource parent, KeyAbstractionType parentType, IProfile profile, string name)
        {
            return CreateFromCoordinatesWithText(
                parent.Latitude,
                parent.Longitude,
                parentType,
                profile,
                name);
        }

        /// <summary>
        /// parentType here is a ReportSection and is passed on as the origin section.
        /// </summary>
        public static GeolocationData CreateFromSourceWithOriginText(
            GeolocationSource parent, ReportSection parentType, IProfile profile, string name)
        {
            return CreateFromCoordinatesWithOriginText(
                parent.Latitude,
                parent.Longitude,
                parentType,
                profile,
                name);
        }

        /// <summary>
        /// Description is set only when a record was made; a null result is returned unchanged.
        /// </summary>
        public static GeolocationData CreateFromCoordinatesWithText(
            double? latitude,
            double? longitude,
            KeyAbstractionType parentType,
            IProfile profile,
            string name)
        {
            var f = CreateFromCoordinates(latitude, longitude, parentType, profile);
            if (f != null)
            {
                f.Description = name;
            }
            return f;
        }

        public static GeolocationData CreateFromCoordinatesWithOriginText(
            double? latitude,
            double? longitude,
            ReportSection originType,
            IProfile profile,
            string name)
        {
            var f = CreateFromCoordinatesWithOrigin(latitude, longitude, originType, profile);
            if (f != null)
            {
                f.Description = name;
            }
            return f;
        }

        /// <summary>
        /// time is stored as LastTimeUtc only; LastTimeLocal stays null.
        /// </summary>
        public static GeolocationData CreateFromCoordinatesAtTime(
            double? latitude,
            double? longitude,
            DateTime time,
            KeyAbstractionType parentType,
            IProfile profile)
        {
            var f = CreateFromCoordinates(latitude, longitude, parentType, profile);
            if (f != null)
            {
                f.LastTimeUtc = time;
            }
            return f;
        }

        public static GeolocationData CreateFromCoordinatesAtTimeOrigin(
            double? latitude,
            double? longitude,
            DateTime time,
            ReportSection originType,
            IProfile profile)
        {
            var f = CreateFromCoordinatesWithOrigin(latitude, longitude, originType, profile);
            if (f != null)
            {
                f.LastTimeUtc = time;
            }
            return f;
        }

        /// <summary>
        /// Reads only Latitude and Longitude from parent, so parent must not be null.
        /// </summary>
        public static GeolocationData CreateFromSourceAtTime(GeolocationSource parent, DateTime time, KeyAbstractionType parentType, IProfile profile)
        {
            return CreateFromCoordinatesAtTime(parent.Latitude, parent.Longitude, time, parentType, profile);
        }

        public static GeolocationData CreateFromSourceAtTimeOrigin(GeolocationSource parent, DateTime time, ReportSection originType, IProfile profile)
        {
            return CreateFromCoordinatesAtTimeOrigin(parent.Latitude, parent.Longitude, time, originType, profile);
        }

        /// <summary>
        /// Accepts the closed range -90 to 90 and never shifts the value; null, NaN, infinity or
        /// anything outside that range gives false with a null result.
        /// </summary>
        private static bool TryGetLatitude(double? value, out double? latitude)
        {
            if (!value.HasValue)
            {
                latitude = null;
                return false;
            }
            double f = value.Value;
            if ((f < -90) || (f > 90) || (IsNaNOrInfinity(f)))
            {
                latitude = null;
                return false;
            }
            latitude = f;
            return true;
        }

        /// <summary>
        /// Accepts values above -180 and up to 180 unchanged, and wraps values up to 360 in size by
        /// one full turn. Examples: 190 becomes -170, -200 becomes 160, -180 becomes 180 and 360
        /// becomes 0, while 361 and -361 are rejected.
        /// </summary>
        private static bool TryGetLongitude(double? value, out double? longitude)
        {
            if (!value.HasValue)
            {
                longitude = null;
                return false;
            }
            double f = value.Value;
            if (IsNaNOrInfinity(f))
            {
                longitude = null;
                return false;
            }
            if ((f <= 180) && (f > -180))
            {
                longitude = f;
                return true;
            }
            // Beyond one full turn either way, a single shift of 360 cannot bring the value into
            // range, so it is rejected.
            if (f > 360 || f < -360)
            {
                longitude = null;
                return false;
            }
            if (f > 180)
            {
                longitude = f - 360;
                return true;
            }
            longitude = f + 360;
            return true;
        }

        /// <summary>
        /// Shared by the coordinate checks in the factories and by IsWithinDistance.
        /// </summary>
        private static bool IsNaNOrInfinity(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        #endregion // Static Methods

        #region Static Serialization Methods

        /// <summary>
        /// Builds sort keys from the given key over the local time column first and then the UTC
        /// column.
        /// </summary>
        public static SortKey[] GetTimeColumnFilters(SortKey sortKey)
        {
            return SortKey.FromNames(
                sortKey, new[] {TimeLocalColumn, TimeUtcColumn}, null);
        }

        #endregion // Static Serialization Methods

        #region Static Database Methods

        /// <summary>
        /// Matches rows whose ForeignId and GeolocationDataType both equal the arguments, which
        /// finds the records attached to one parent item of one kind.
        /// </summary>
        public static IEnumerable<IGeolocationData> FindByForeignIdAndType(
            int foreignId, KeyAbstractionType parentType)
        {
            string sqlExpression = SqlExpression.Equal("ForeignId", foreignId, null);
            string columnValue = SqlExpression.Equal(GeolocationDataTypeColumn, parentType, null);
            return ModelHelper.EnumerateAll<GeolocationData>(SqlExpression.And(sqlExpression, columnValue), null);
        }

        /// <summary>
        /// These explicit members forward to GetProfileId, SetProfileId, GetDiskId and SetDiskId
        /// reachable on the instance. An explicit interface implementation cannot be called through
        /// this, so the calls bind to those other members instead of recursing.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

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

        #endregion // Static Database Methods
    }
}
