/*
 * Models a geofence record stored in the "GeoFence" table of the main database group. The record
 * holds the creating application's name, a radius, monitor flags, a creation time and the id of a
 * separate geolocation row. Storing appends five columns to the base's list, and the values are
 * appended in the same order. Reading fills the properties by column name and then hands off to
 * the base. The GeoFenceRecord members and the GeolocationData property all resolve the point
 * lazily from GeolocationDataId, and the IOrderedItem members forward profile and disk ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Geolocation;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>Геозона (географический интерес)</summary>
    public sealed class GeoFence : ArtifactModelBase<GeoFence>, IGeoFence, IOrderedItem, GeoFenceRecord
    {
        /* storable fields */
        public const string ApplicationNameColumn = "ApplicationName";
        public const string DistanceColumn = "Distance";
        public const string MonitorFlagsColumn = "MonitorFlags";
        public const string CreationTimeUtcColumn = "CreationTimeUtc";

        /// <summary>
        /// The column is named PlaceId, but it stores GeolocationDataId, not a separate place
        /// value.
        /// </summary>
        public const string PlaceIdColumn = "PlaceId";

        /* storable properties */
        private string appName;
        /// <summary>Название приложения, создавшего геозону</summary>
        public string ApplicationName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// This is the link to the geolocation row. It is persisted through PlaceIdColumn and used
        /// to load GeolocationData.
        /// </summary>
        private int geolocationDataId;
        /// <summary>ID сущности, хранящей географические координаты</summary>
        public int GeolocationDataId
        {
            get { return geolocationDataId; }
            set { geolocationDataId = value; }
        }

        private double distance;
        /// <summary>Радиус действия геофенса, в метрах</summary>
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        /// <summary>
        /// Raw flag bits, stored and read back unchanged, with no decoding here.
        /// </summary>
        private int monitorFlags;
        public int MonitorFlags
        {
            get { return monitorFlags; }
            set { monitorFlags = value; }
        }

        private DateTime creationTime;
        /// <summary>Дата и время создания записи в хранилище</summary>
        public DateTime CreationTimeUtc
        {
            get { return creationTime; }
            set { creationTime = value; }
        }

        /// <summary>
        /// The getter and setter use only this field. Neither storage nor the GeolocationData
        /// property reads it.
        /// </summary>
        private GeolocationData geolocationData;
        /// <summary>Объект данных геолокации</summary>
        public GeolocationData NotStoredGeolocationData
        {
            get { return geolocationData; }
            set { geolocationData = value; }
        }

        /// <summary>
        /// Filled on first access and then reused. Changing GeolocationDataId afterwards does not
        /// refresh it.
        /// </summary>
        private IGeolocationData cachedGeolocationData;
        // One record carries at most one point: counted 1 when it is set, and it is both the best
        // point and the one stored.
        int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

        /// <summary>
        /// The only point a record can hold is returned as the best one.
        /// </summary>
        IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

        IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

        /// <inheritdoc/>
        public IGeolocationData GeolocationData
        {
            // Instance creation happens only while the cache is null, so repeated reads cost one
            // load.
            get { return cachedGeolocationData ?? (cachedGeolocationData = DatabaseInstanceHelper.CreateInstance<GeolocationData>( GeolocationDataId, null )); }
        }

        /// <inheritdoc/>
        public override string TableName
        {
            get { return "GeoFence"; }
        }

        /// <inheritdoc />
        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        /// <inheritdoc/>
        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.GpsPoint; }
        }

        /// <inheritdoc/>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // PlaceIdColumn is last, so its value (GeolocationDataId) must also come last in
            // GetSpecificValuesToStore.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { ApplicationNameColumn, DistanceColumn, MonitorFlagsColumn, CreationTimeUtcColumn, PlaceIdColumn });
        }

        /// <inheritdoc/>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // The value order must match the names: ApplicationName, Distance, MonitorFlags,
            // CreationTimeUtc, then GeolocationDataId for PlaceId.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { ApplicationName, Distance, MonitorFlags, CreationTimeUtc, GeolocationDataId });
        }

        /// <inheritdoc/>
        protected override GeoFence InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            ApplicationName = DataReaderExtensions2.GetString(reader, ApplicationNameColumn);
            Distance = DataReaderExtensions2.GetDouble(reader, DistanceColumn);
            // Reloading GeolocationDataId does not clear cachedGeolocationData, so a point that is
            // already cached stays as it is.
            GeolocationDataId = DataReaderExtensions2.GetInt(reader, PlaceIdColumn);
            MonitorFlags = DataReaderExtensions2.GetInt(reader, MonitorFlagsColumn);
            CreationTimeUtc = DataReaderExtensions2.GetDateTime(reader, CreationTimeUtcColumn);

            // Record-specific fields are set before the base reader runs.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <inheritdoc />
        public static SortKey[] LoadCreationTimeSlices(SortKey profileCriterion)
        {
            // Nests a CreationTimeUtc sort key under the supplied profile criterion.
            return SortKey.FromNames(profileCriterion, new[] { CreationTimeUtcColumn }, null);
        }

        public GeoFence()
        {
        }

        /// <inheritdoc/>
        int IOrderedItem.GetProfileId()
        {
            // Forwards to the instance's own accessor. The same pattern applies to the other three
            // IOrderedItem members.
            return this.GetProfileId();
        }

        /// <inheritdoc/>
        void IOrderedItem.SetProfileId(int value)
        {
            this.SetProfileId(value);
        }

        /// <inheritdoc/>
        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        /// <inheritdoc/>
        void IOrderedItem.SetDiskId(int value)
        {
            this.SetDiskId(value);
        }
    }
}
