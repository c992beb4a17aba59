/*
 * Holds one taxi ride record and moves it to and from the database table "TaxiRideEntry": car,
 * driver, address and time values plus the IDs of a pickup and a destination geolocation record.
 * GetSpecificFieldsToStore and GetSpecificValuesToStore add column names and values after those of
 * the base class, in matching order. InitializeSpecificByReader reads the same columns back by
 * name. Only the two geolocation IDs are stored; the geolocation objects themselves are loaded on
 * first access and then cached. The related-object members treat an ID above zero as a linked
 * record.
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
    public class TaxiRideEntry :
        ArtifactModelBase<TaxiRideEntry>,
        ITaxiRideEntry
    {
        /// <summary>
        /// These strings equal the names of PickupTimeUtc and DropoffTimeUtc, which are also the
        /// column names those properties are stored under, so sorting keys built from them point at
        /// the stored time columns.
        /// </summary>
        private const string KeyPickupTimeUtc = "PickupTimeUtc";
        private const string KeyDropoffTimeUtc = "DropoffTimeUtc";


        private string carColor;
        private string carModel;
        private string carNumber;
        private string driverName;
        private string driverPhone;
        private string driverPicture;

        private string licenseNumber;
        private string pickupAddress;
        private string destinationAddress;
        /// <summary>
        /// A value of zero or below means no geolocation record is linked; MakeGeolocationList and
        /// HasRelatedObjects both depend on this.
        /// </summary>
        private int pickupGeolocationDataId;
        private int destinationGeolocationDataId;

        /// <summary>
        /// Backing field for OrderTime; it is stored and read under the column name "OrderTime",
        /// not under this field name.
        /// </summary>
        private DateTime timespanStart;
        private DateTime pickupTimeUtc;
        private DateTime dropoffTimeUtc;

        /// <summary>
        /// Neither of these two properties appears in the stored field list, so their values are
        /// not written to the database by this class and are not filled in when it is read back.
        /// </summary>
        private GeolocationData notStoredPickupGeolocationData;
        private GeolocationData notStoredDestinationGeolocationData;

        /// <summary>
        /// Cab color.
        /// </summary>
        public string CarColor
        {
            get => carColor;
            set => carColor = value;
        }

        /// <summary>
        /// Car model.
        /// </summary>
        public string CarModel
        {
            get => carModel;
            set => carModel = value;
        }

        /// <summary>
        /// Car number.
        /// </summary>
        public string CarNumber
        {
            get => carNumber;
            set => carNumber = value;
        }

        /// <summary>
        /// Driver`s name.
        /// </summary>
        public string DriverName
        {
            get => driverName;
            set => driverName = value;
        }

        /// <summary>
        /// Driver`s phone.
        /// </summary>
        public string DriverPhone
        {
            get => driverPhone;
            set => driverPhone = value;
        }

        /// <summary>
        /// Driver`s picture.
        /// </summary>
        public string DriverPicture
        {
            get => driverPicture;
            set => driverPicture = value;
        }

        /// <summary>
        /// License plate.
        /// </summary>
        public string LicenseNumber
        {
            get => licenseNumber;
            set => licenseNumber = value;
        }

        /// <summary>
        /// Address of arrival.
        /// </summary>
        public string PickupAddress
        {
            get => pickupAddress;
            set => pickupAddress = value;
        }

        /// <summary>
        /// Destination address.
        /// </summary>
        public string DestinationAddress
        {
            get => destinationAddress;
            set => destinationAddress = value;
        }

        /// <summary>
        /// ID of Pickup location object.
        /// </summary>
        public int PickupGeolocationDataId
        {
            get => pickupGeolocationDataId;
            set => pickupGeolocationDataId = value;
        }

        /// <summary>
        /// ID destination location object.
        /// </summary>
        public int DestinationGeolocationDataId
        {
            get => destinationGeolocationDataId;
            set => destinationGeolocationDataId = value;
        }

        /// <summary>
        /// Order time.
        /// </summary>
        public DateTime OrderTime
        {
            get => timespanStart;
            set => timespanStart = value;
        }

        /// <summary>
        /// Time and date of arrival.
        /// </summary>
        public DateTime PickupTimeUtc
        {
            get => pickupTimeUtc;
            set => pickupTimeUtc = value;
        }

        /// <summary>
        /// Destination time and date.
        /// </summary>
        public DateTime DropoffTimeUtc
        {
            get => dropoffTimeUtc;
            set => dropoffTimeUtc = value;
        }

        /// <summary>
        /// Object entity without ID.
        /// </summary>
        public GeolocationData NotStoredPickupGeolocationData
        {
            get => notStoredPickupGeolocationData;
            set => notStoredPickupGeolocationData = value;
        }

        /// <summary>
        /// Object entity without ID.
        /// </summary>
        public GeolocationData NotStoredDestinationGeolocationData
        {
            get => notStoredDestinationGeolocationData;
            set => notStoredDestinationGeolocationData = value;
        }

        public IGeolocationData DestinationGeolocationData
        {
            get
            {
                // The record is fetched only once by DestinationGeolocationDataId and then reused.
                // Changing the ID afterwards does not trigger a reload. There is no setter, so the
                // cache can only be filled this way.
                if (destinationGeolocation == null)
                    destinationGeolocation = DatabaseInstanceHelper.CreateInstance<GeolocationData>(DestinationGeolocationDataId, null);
                return destinationGeolocation;
            }
        }

        public IGeolocationData PickupGeolocationData

        {
            get
            {
                // Works like DestinationGeolocationData, except that the setter below can place an
                // object in the cache. Once the cache holds an object, it is returned without
                // looking at PickupGeolocationDataId.
                if (pickupGeolocation == null)
                    pickupGeolocation = DatabaseInstanceHelper.CreateInstance<GeolocationData>(PickupGeolocationDataId, null);
                return pickupGeolocation;
            }
            set => pickupGeolocation = value;
        }

        public IEnumerable<IKeyAbstraction> RelatedObjects
        {
            // Relies on IList<IGeolocationData> converting to IEnumerable<IKeyAbstraction> through
            // covariance. Each read builds a new list, so a caller that needs it more than once
            // should keep the result.
            get { return GeolocationData; }
        }

        /// <summary>
        /// Enumerates MakeGeolocationList at once, so both lazy getters run on every read of this
        /// property for each ID above zero.
        /// </summary>
        public IList<IGeolocationData> GeolocationData => MakeGeolocationList().ToList();

        /// <summary>
        /// Must agree with MakeGeolocationList. For example, with pickup ID 5 and destination ID 0,
        /// this is true and GeolocationData holds one item.
        /// </summary>
        public bool HasRelatedObjects => PickupGeolocationDataId > 0 || DestinationGeolocationDataId > 0;

        public override string TableName => "TaxiRideEntry";

        public override DbGroup DbGroup => DbGroup.Main;

        /// <summary>
        /// Lazy caches behind PickupGeolocationData and DestinationGeolocationData. They start null
        /// and are filled on first read.
        /// </summary>
        private IGeolocationData destinationGeolocation;
        private IGeolocationData pickupGeolocation;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.TaxiRideEntry;

        /// <summary>
        /// Adding fields of the object to the database.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // Names are joined after the base class's names. The position of each name must match
            // its value in GetSpecificValuesToStore, so adding, removing or reordering a column
            // means editing both lists the same way.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
            {
                nameof(CarColor),
                nameof(CarModel),
                nameof(CarNumber),
                nameof(DriverName),
                nameof(DriverPhone),
                nameof(DriverPicture),
                nameof(LicenseNumber),
                nameof(DestinationAddress),
                nameof(DestinationGeolocationDataId),
                nameof(PickupAddress),
                nameof(PickupGeolocationDataId),
                nameof(OrderTime),
                nameof(PickupTimeUtc),
                nameof(DropoffTimeUtc)
            });
        }

        /// <summary>
        ///  Adding values of the object fields to the database.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // The order must mirror GetSpecificFieldsToStore item by item. For example, the ninth
            // value, DestinationGeolocationDataId, pairs with the ninth name, not with the pickup
            // ID.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                CarColor,
                CarModel,
                CarNumber,
                DriverName,
                DriverPhone,
                DriverPicture,
                LicenseNumber,
                DestinationAddress,
                DestinationGeolocationDataId,
                PickupAddress,
                PickupGeolocationDataId,
                OrderTime,
                PickupTimeUtc,
                DropoffTimeUtc
            });
        }

        /// <summary>
        /// Filling in fields of the object from the reader.
        /// </summary>
        protected override TaxiRideEntry InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Columns are read by name, so the order of these assignments does not matter. Each
            // column name must still match a name produced by GetSpecificFieldsToStore.
            CarColor = reader.GetString(nameof(CarColor));
            CarModel = reader.GetString(nameof(CarModel));
            CarNumber = reader.GetString(nameof(CarNumber));
            DriverName = reader.GetString(nameof(DriverName));
            DriverPhone =  reader.GetString(nameof(DriverPhone));
            DriverPicture = reader.GetString(nameof(DriverPicture));
            LicenseNumber = reader.GetString(nameof(LicenseNumber));
            DestinationAddress = reader.GetString(nameof(DestinationAddress));
            DestinationGeolocationDataId = reader.GetInt(nameof(DestinationGeolocationDataId));
            PickupAddress = reader.GetString(nameof(PickupAddress));
            PickupGeolocationDataId = reader.GetInt(nameof(PickupGeolocationDataId));
            OrderTime = reader.GetDateTime(nameof(OrderTime));
            PickupTimeUtc = reader.GetDateTime(nameof(PickupTimeUtc));
            DropoffTimeUtc = reader.GetDateTime(nameof(DropoffTimeUtc));
            // The base class initialization runs after the specific fields are set, and its result
            // is returned as the loaded instance.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        ///  Method of creation an IEnumerable which contains IGeolocationData objects.
        /// </summary>
        private IEnumerable<IGeolocationData> MakeGeolocationList()
        {
            // The ID check keeps a missing link from reaching the lazy getter, which would
            // otherwise call CreateInstance with an ID of zero. Pickup comes first when both IDs
            // are set.
            if (PickupGeolocationDataId > 0)
                yield return PickupGeolocationData;
            // If both IDs are above zero, the sequence has two items: the pickup record, then the
            // destination record.
            if (DestinationGeolocationDataId > 0)
                yield return DestinationGeolocationData;
        }

        /// <summary>
        /// Keys of the pickup and dropoff time fields.
        /// </summary>
        public static SortKey[] ResolveTimeFields(SortKey baseKey)
        {
            // Builds sort keys for the two stored time columns by passing their names along with
            // baseKey to SortKey.FromNames. Pickup comes first and dropoff second.
            return SortKey.FromNames(
                baseKey,
                new[]
                {
                    KeyPickupTimeUtc,
                    KeyDropoffTimeUtc
                },
                null);
        }
    }
}
